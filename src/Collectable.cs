/*
 * A pickup that removes itself after seven seconds; when something tagged Player touches its
 * trigger, it spawns the flying coin and raises the Canvas coin count.
 */
using UnityEngine;

public class Collectable : MonoBehaviour
{

    [SerializeField] public GameObject m_coin;
    float m_lifeTime = 7;

    void Start()
    {

    }

    void Update()
    {
        m_lifeTime -= Time.deltaTime;
        if (m_lifeTime < 0) 
        {
            Destroy(gameObject);
        }
    }

    private void OnTriggerEnter2D(Collider2D other)
    {
        if (other.tag == "Player")
        {
            Debug.Log("collected");
            Destroy(gameObject);
            // Destroy takes effect after this frame, so this object's position is still readable
            // here.
            Instantiate(m_coin, gameObject.transform.position, Quaternion.identity);
            GameObject.Find("Canvas").GetComponent<UIController>().UpdateCoinsCount();
        }
    }
}
