/*
 * Decides, each time Condition is called, whether to show the remove-ads button and whether a
 * pending ad should play.
 */
using UnityEngine;

public class ADStart : MonoBehaviour
{
    private MenuGlav _menuGL;
    private ADSmanager _adsmanager;
    void Start()
    {
        _menuGL = FindObjectOfType<MenuGlav>();
        _adsmanager = FindObjectOfType<ADSmanager>();
    }

   public void Condition()

    {
        if (AllScore._removeAds==false)
        {
            _menuGL._adRemoveButton.SetActive(true);
          
            // The counter is cleared before ShowADS, so one ad is shown per time it reaches 1 or
            // more.
            if (AllScore._PlayerDeadForAD>=1)
            {
                AllScore._PlayerDeadForAD = 0;
                _adsmanager.ShowADS();
            }
        }
        else
        {
            _menuGL._adRemoveButton.SetActive(false);
        }
    }
}
