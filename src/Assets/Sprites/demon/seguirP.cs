/*
 * While the Areavision list holds a collider, the rigidbody moves toward the first one at veloKpt
 * units per step time. Otherwise it does not move.
 */
using UnityEngine;

public class seguirP : MonoBehaviour
{
    public float veloKpt = 5f;

    Vector2 direcau;
    Rigidbody2D KptRGBD;
    public Areavision detecsao;
    SpriteRenderer coisoprite;

    void Start()
    {
        KptRGBD = GetComponent<Rigidbody2D>();
        coisoprite = GetComponent<SpriteRenderer>();
    }

    // Update is called once per frame
    void Update()
    {
       
        if (detecsao.detectOBJ.Count > 0) 
        {
            // Normalizing keeps the speed the same at any distance, whether the target is 10 units
            // away or 1.
            direcau = (detecsao.detectOBJ[0].transform.position - transform.position)
                .normalized;

            KptRGBD.MovePosition(KptRGBD.position + direcau * veloKpt * Time.fixedDeltaTime);
        }
    }
}
