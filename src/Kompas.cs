/*
 * On each physics step, finds every KeyNight-tagged object and picks the one nearest this
 * transform. It then fades in the Detal_ImajKompas image as this transform gets closer to that
 * object and faces it more directly. The image stays invisible beyond _mindistans or outside
 * _angleLook degrees.
 */
using UnityEngine;
using UnityEngine.UI;

public class Kompas : MonoBehaviour
{

    public float KoDistance;
    public GameObject go;
    Image _imag;
    public float _mindistans;
    public float _angleLook;
    float _alpha;
    GameObject[] _KeyN;
    
    void Start()
    {
        _imag = GameObject.Find("Detal_ImajKompas").GetComponent<Image>();
        _imag.color = new Color(1, 1, 1, 0);
    }

    // Update is called once per frame
    void FixedUpdate()
    {
        SerchDet();
    }

    void SerchDet()
    {
        
        _KeyN = GameObject.FindGameObjectsWithTag("KeyNight");

        // With no targets left, the icon is hidden.
        if (_KeyN == null || _KeyN.Length == 0)
        {
            _imag.color = new Color(1, 1, 1, 0);
            return;
        }       

        int distMass = _KeyN.Length;
        Debug.Log(_KeyN.Length);

        // Seeded with the first target, so the loop keeps the first of any tied nearest targets.
        KoDistance = Vector3.Distance(_KeyN[0].transform.position, this.transform.position);

        go = _KeyN[0];

        for (int i = 0; i < distMass; i++)
        {
            float dist = Vector3.Distance(_KeyN[i].transform.position, transform.position);

            if (KoDistance > dist)
            {
                KoDistance = dist;
                go = _KeyN[i];
            }
        }      

        Quaternion _LookRootation = Quaternion.LookRotation(go.transform.position - transform.position);
        // Compares full rotations, so pitch and roll count toward the angle as well as heading.
        float anglerot = Quaternion.Angle(transform.rotation, _LookRootation);             

        if (anglerot< _angleLook)
        {
            if (KoDistance < _mindistans)
            {
                // Alpha is the smaller of two linear falloffs. Example: _mindistans 10 and
                // distance 4 give 0.6; _angleLook 30 and angle 15 give 0.5; alpha is 0.5.
                float limDistans = 1-(1 / _mindistans) * KoDistance;
                float limAngle = 1- (1 / _angleLook) * anglerot;
                _alpha = limDistans < limAngle ? limDistans : limAngle;
                _imag.color = new Color(255, 255, 255, _alpha);
            }
            else
            {
                _imag.color = new Color(1, 1, 1, 0);
            }
        }
        else
        {
            _imag.color = new Color(1, 1, 1, 0);
        }
    }
}
