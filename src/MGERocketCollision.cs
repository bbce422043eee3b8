/*
 * On every collision, spawns createThis at the rocket's pose, strips its Rigidbody and expires the
 * effect after three seconds.
 */
using UnityEngine;

public class MGERocketCollision : MonoBehaviour {

    public GameObject createThis;
    GameObject playerTank;
    float PlayerDamageAmmount = 10f;

    void OnCollisionEnter(Collision collision)
    {


        GameObject effect = Instantiate(createThis, transform.position, transform.rotation);
        effect.transform.parent = null;
        Destroy(gameObject.GetComponent<Rigidbody>());
        Destroy(effect, 3f);

        // The rocket object is destroyed only on a Tank-tagged hit while a MainCamera-tagged
        // object exists; otherwise it remains without physics.
        if (collision.collider.tag == "Tank" && GameObject.FindGameObjectWithTag("MainCamera") != null)
        {
            Destroy(gameObject);
            playerTank = collision.gameObject;

        }

            
            }




  

}
