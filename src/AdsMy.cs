/*
 * Shows one randomly chosen in-game ad panel for _timeAdsShow seconds with a countdown, used by
 * ADSmanager when no interstitial can be shown, then hands control back through
 * AdsInsatialClousePanelclose.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;


public class AdsMy : MonoBehaviour
{
    public GameObject[] _adsPanel;
    public float _timeAdsShow;
    public Text _timetext;
    public bool _test=false;

    private ADSmanager _admanager;
    private MenuGlav _galvMenu;
    // Start is called before the first frame update
    void Start()
    {
        _timetext.enabled = false;
        _admanager = FindObjectOfType<ADSmanager>();
        _galvMenu = FindObjectOfType<MenuGlav>();
    }
    public void RandomChoiceADS()
    {
        // The integer overload excludes the upper bound, so Rec is an index from 0 to Length minus
        // 1; _adsPanel must hold at least one panel.
        int Rec = Random.Range(0, 
            _adsPanel.Length);
       StartCoroutine("ShowAds", Rec);
    }
   

    IEnumerator ShowAds(int idRec)
    {

        _admanager.ShowTrue = true;
        _test = true;
        _adsPanel[idRec].SetActive(true);
        _timetext.enabled = true;
        float _timerecl = _timeAdsShow;
        float _tmSec=0;
        // With _timeAdsShow at 5 the text reads 4, 3, 2, 1, 0, one per real second, so it also
        // counts while the game is paused.
        while (_tmSec< _timeAdsShow)
        {
            _tmSec++;
            float _sec = _timerecl - _tmSec;
            _timetext.text = "" + _sec;
            yield return new WaitForSecondsRealtime(1);

        }
        _adsPanel[idRec].SetActive(false);
        _timetext.enabled = false;
        _admanager.AdsInsatialClousePanelclose();
        StopAllCoroutines();

    }
}
