/*
 * Scrolls this background left by a fixed step each frame, spawns one copy of m_background further
 * right once it passes a threshold, and destroys itself once well off to the left.
 */
using UnityEngine;

public class BGScroller : MonoBehaviour
{
    [SerializeField] float m_speed;
    [SerializeField] Transform m_background;
    bool instantiated;

    void Start()
    {

    }

    void Update()
    {
        ScrollLeft();
        Reposition();
    }

    private void ScrollLeft() 
    {
        transform.Translate(new Vector3(-1 * m_speed * 0.01f, 0, 0));
    }

    private void Reposition()
    {
        // The flag limits each instance to spawning a single copy.
        if (transform.position.x < -13.22 && instantiated==false)
        {
            instantiated = true;
            Instantiate(m_background, new Vector3(42.58f, -0.688f, 0), Quaternion.identity);
        }

        if (transform.position.x < -45.55)
        {
            Destroy(gameObject);
        }
    }
}
