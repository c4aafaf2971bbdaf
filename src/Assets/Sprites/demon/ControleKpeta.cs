/*
 * While the Areavision list is empty, the object patrols by translating diagonally and reverses at
 * four position limits. It picks the animator's "Movers" code from the patrol direction, or from
 * the vector to the first detected collider. The physics step flips the direction multipliers at
 * the limits and caps the rigidbody's speed at VeloMax.
 */
using UnityEngine;


public class ControleKpeta : MonoBehaviour
{
    Vector2 direcau;
    private float VeloMax = 8f;
    public float velocidade = 2f; 
    public float limiteEsquerda = -43f;
    public float limiteDireita = 35f;
    public float limiteCima = 37f;
    public float limiteBaixo = -5f;

    /// <summary>
    /// The multipliers start at 1 but become ±2 after the first limit is reached. With velocidade
    /// 2, the patrol then moves 4 units/s on each axis.
    /// </summary>
    private int direcaoR = 1;
    private int direcaoY = 1;

    public Areavision detecsao;
   
    SpriteRenderer coisoprite;
    Animator animaK;

    Vector2 direção;
    Rigidbody2D KptRGBD;
    void Start()
    {
        coisoprite = GetComponent<SpriteRenderer>();
        animaK = GetComponent<Animator>();
        KptRGBD = GetComponent<Rigidbody2D>();
    }

    // Update is called once per frame
    void Update()
    {
        // Nothing detected means patrol. Once anything is in the list, this script stops
        // translating the object.
        if (detecsao.detectOBJ.Count == 0) 
        {
           transform.Translate(Vector2.right * direcaoR * velocidade * Time.deltaTime);
           transform.Translate(Vector2.up  * direcaoY * velocidade * Time.deltaTime);
        }

        // Example: with a target at (3, -1) relative to this object, x > 0 wins and the code is 3.
        // While patrolling, the sign of direcaoR always decides.
        direção = detecsao.detectOBJ.Count == 0 ? new Vector2(direcaoR, direcaoY)
            : detecsao.detectOBJ[0].transform.position - transform.position;
        

        if (direção.x < 0)
        {
            animaK.SetInteger("Movers" , 1);
            
        }

        else if (direção.x > 0) 
        {
            animaK.SetInteger("Movers", 3);
        }

        else if (direção.y < 0) 
        {
            animaK.SetInteger("Movers", 4);
        }
        
        else if (direção.y > 0) 
        {
            animaK.SetInteger("Movers", 2);
        }

        else
       
        {
            animaK.SetInteger("Movers" , 0);
        }

    }


    void FixedUpdate()
    {
       

       // Only the sign changes, at or beyond a limit. An object placed far outside the range keeps
       // turning back toward it.
       if (transform.position.x >= limiteDireita)
        {
            direcaoR = -2;
        }
        else if (transform.position.x <= limiteEsquerda)
        {
            direcaoR = 2;
        }

        if (transform.position.y >= limiteCima)
        {
            direcaoY = -2;
        }
        else if (transform.position.y <= limiteBaixo)
        {
            direcaoY = 2;
        }


        // Clamps the magnitude only: a velocity of (10, 0) becomes (8, 0).
        if (KptRGBD.linearVelocity.magnitude > VeloMax)
        {
            KptRGBD.linearVelocity = KptRGBD.linearVelocity.normalized * VeloMax;
        }
    }
}
