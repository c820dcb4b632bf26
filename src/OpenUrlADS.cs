using UnityEngine;

public class OpenUrlADS : MonoBehaviour
{
    public string _urlAD;
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }
    /// <summary>
    /// Opens _urlAD with the platform's default handler.
    /// </summary>
    public void OpenUrlAd()
    {
        Application.OpenURL(_urlAD);
    }
}
