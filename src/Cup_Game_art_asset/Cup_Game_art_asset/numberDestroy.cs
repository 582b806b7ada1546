/*
 * Moves a falling number down and removes it when it drops below y -4 or hits anything. A hit by a
 * Bullet1(Clone) spawns a green blast, and a hit by a Bullet2(Clone) spawns a red one.
 */
using UnityEngine;

public class numberDestroy : MonoBehaviour
{
    public GameObject GreenBlast;
    public GameObject RedBlast;
    public GameObject SmokePuffPrefab;




    int speed = 2;
    // Start is called before the first frame update
    void Start()
    {


        

    }

    void OnCollisionEnter(Collision col)
    {
        if (col.gameObject.name == "Bullet1(Clone)")
        {
           
            Instantiate(GreenBlast, transform.position, transform.rotation);
        }

        if (col.gameObject.name == "Bullet2(Clone)")
        {
         

            Instantiate(RedBlast, transform.position, transform.rotation);
        }

        // The number is destroyed after any collision, not only bullet hits.
        Destroy(gameObject);
    }

    // Update is called once per frame
    void Update()
    {


		Vector3 pos = new Vector3( 0, -4, 0 );
		if( transform.position.y < -4 )
		{
			Destroy( this.gameObject );
		}
		else
		{
			// (0, -4, 0) times speed 2 moves the number down 8 units per second.
			transform.position += pos * speed * Time.deltaTime;
		}

	}
}
