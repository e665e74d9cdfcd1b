/*
 * Moves the object left by m_speed times 0.01 units every frame, so its speed follows the frame
 * rate.
 */
using UnityEngine;

public class Scroller : MonoBehaviour
{
    [SerializeField] float m_speed;
    void Start()
    {

    }

    void Update()
    {
        ScrollLeft();
    }

    private void ScrollLeft() 
    {
        transform.Translate(new Vector3(-1 * m_speed * 0.01f,0,0));
    }
}
