/*
 * Lets a stone be knocked loose. The first collision with the player adds a Rigidbody to this
 * object if it is tagged "stone", otherwise to its parent, and isAttached stops a second one from
 * being added.
 */
using UnityEngine;

public class StonesSR : MonoBehaviour
{

    bool isAttached;
    // Use this for initialization
    void Start()
    {

    }

    void OnCollisionEnter(Collision collision)
    {
        if (!isAttached)
            if (collision.gameObject.tag == "Player")
            {
                if (this.gameObject.tag == "stone") {
					this.gameObject.AddComponent<Rigidbody>();
				}
				else{
					transform.parent.gameObject.AddComponent<Rigidbody>();
				}
                
                isAttached = true;
            }
    }


}
