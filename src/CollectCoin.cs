/*
 * Flies a coin toward the scene object named CoinsCounter at m_speed units per second and destroys
 * it on arrival.
 */
using UnityEngine;

public class CollectCoin : MonoBehaviour
{
    private GameObject m_targetPointObject;
    [SerializeField] private float m_speed;

    void Start()
    {
        m_targetPointObject = GameObject.Find("CoinsCounter");
    }

    
    void Update()
    {
        transform.position = Vector3.MoveTowards(gameObject.transform.position, m_targetPointObject.transform.position, Time.deltaTime * m_speed);

       // MoveTowards stops exactly on the target instead of overshooting, so this match is
       // reached.
       if(gameObject.transform.position == m_targetPointObject.transform.position) 
        {
            Destroy(gameObject);
        }
    }
}
