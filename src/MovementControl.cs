/*
 * Moves the object in two dimensions from the Horizontal and Vertical axes at m_speed units per
 * second, then clamps it into a box from x -4 to 14 and y -3.2 to 4.8.
 */
using UnityEngine;

public class MovementControl : MonoBehaviour
{
    [SerializeField] private float m_speed;
    void Start()
    {
        
    }

    void Update()
    {
        Movement();
    }

    private void Movement()
    {
        float xMovement = Input.GetAxis("Horizontal");
        float yMovement = Input.GetAxis("Vertical");

        transform.Translate(Vector3.right * m_speed * Time.deltaTime * xMovement);
        transform.Translate(Vector3.up * m_speed * Time.deltaTime * yMovement);

      // Each clamp also sets z to 0; for example a position of (15, 5) ends as (14, 4.8, 0).
      if (transform.position.y > 4.8)
        {
            transform.position = new Vector3(transform.position.x, 4.8f, 0);
        }
      if (transform.position.y < -3.2f)
        {
            transform.position = new Vector3(transform.position.x, -3.2f, 0);
        }

      if (transform.position.x > 14)
        {
            transform.position = new Vector3(14, transform.position.y, 0);
        }
      if (transform.position.x < -4)
        {
            transform.position = new Vector3(-4, transform.position.y, 0);
        }
    }
}
