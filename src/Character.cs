/*
 * Moves the player from the Horizontal axis while holding it at ground height -1.19 and inside x
 * -7.65 to 7.65.
 */
using UnityEngine;

public class Character : MonoBehaviour
{
    public int HP;
    public int speed;

    public bool isMovingRight;

    // Start is called before the first frame update
    void Start()
    {
        // Start places the player at the same ground height the clamps below enforce.
        transform.position = new Vector3(-10.92f, -1.19f, 0);
    }

    // Update is called once per frame
    void Update()
    {
        Movement();
    }

    private void Movement()
    {
        float xMovement = Input.GetAxis("Horizontal");
        float yMovement = Input.GetAxis("Vertical");

        transform.Translate(Vector3.right * speed * Time.deltaTime * xMovement);
        transform.Translate(Vector3.up * speed * Time.deltaTime * yMovement);

        // Vertical input still moves the object, so y is reset after both moves to keep the player
        // on the ground.
        if (transform.position.y != -1.19f)
        {
            transform.position = new Vector3(transform.position.x, -1.19f, transform.position.z);
        }

        // Each side clamp also restores y; for example x 8.0 is set back to 7.65.
        if (transform.position.x > 7.65f)
        {
            transform.position = new Vector3(7.65f, -1.19f, transform.position.z);
        }

        if (transform.position.x < -7.65f)
        {
            transform.position = new Vector3(-7.65f, -1.19f, transform.position.z);
        }
    }
}
