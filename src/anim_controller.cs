/*
 * Plays the character's animations from the arrow keys: left and right start the walk and turn the
 * sprite to face that way, releasing either returns to standing, and down plays sitting, then
 * getting up on release.
 */
using UnityEngine;

public class anim_controller : MonoBehaviour
{
    Animator anim;
    void Start()
    {
        anim = GetComponent<Animator>();
    }

    // Update is called once per frame
    void Update()
    {
        if(Input.GetKeyDown("left"))
        {
            // The x scale is negated only when it has the wrong sign: left wants it positive and
            // right wants it negative, so repeated presses keep the same facing.
            if (anim.transform.localScale.x < 0)
            {
                anim.transform.localScale = new Vector3(anim.transform.localScale.x * -1, anim.transform.localScale.y,
                    anim.transform.localScale.z);
            }
            anim.Play("chico_walking_anim");
        }
        if (Input.GetKeyUp("left"))
        {
            anim.Play("chico_stand");
        }
        if (Input.GetKeyDown("right"))
        {
            if (anim.transform.localScale.x > 0)
            {
                anim.transform.localScale = new Vector3(anim.transform.localScale.x * -1, anim.transform.localScale.y,
                    anim.transform.localScale.z);

            }
            anim.Play("chico_walking_anim");
        }
        if (Input.GetKeyUp("right"))
        {
            anim.Play("chico_stand");
        }
        if (Input.GetKeyDown("down"))
            {
            anim.Play("chico_sit_anim");
        }
        if (Input.GetKeyUp("down"))
        {
            anim.Play("chico_get_up_anim");
        }
    }
}
