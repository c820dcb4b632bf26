using UnityEngine;

public class LookAtTarget : MonoBehaviour
{
    public GameObject target;

    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        // Turns to face the target every frame; target must be assigned.
        transform.LookAt(target.transform.position); //с точки обзора объект всегда смотрит на цель GameObject target. Привязка не обязательна к камере, а так можно сделать на любой объект, даже на вращающийся пропеллер.

    }
}
