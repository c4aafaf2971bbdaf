/*
 * Reads raw axis input each frame into a direction that sets the animator's "Mover" integer and,
 * in the physics step, moves the rigidbody by MovePosition. Trigger contacts are dispatched on the
 * other object's tag: they show UI objects and hide them later, teleport the player and the
 * `monstro` object to set transforms, play audio, and remove doors once their key field reads
 * null. Delayed hides and the return to the menu scene go through Invoke by method name, so those
 * strings must match the method names exactly.
 */
using UnityEngine;
using UnityEngine.SceneManagement;


public class MovePlayer : MonoBehaviour
{
    Rigidbody2D Rigid;
    public float veloP;
    public float tempofinal = 1f;
    public float tempoNaTela = 4f;
    public float Creditos = 4f;

    Vector2 direção;
    Animator animaP;

    public GameObject ChaveMestra, Chave2, Chave3, Chave4, Final, FinalT, mensagemUI, Acabou, Susto;
    public Transform destino,destinoM, destinoI;
    public GameObject monstro;

    [SerializeField] public string cenaMenu;
    public AudioSource audioSource;

    void Start()
    {
        Rigid = GetComponent<Rigidbody2D>();
        animaP = GetComponent<Animator>();
    }

    // Update is called once per frame
    void Update()
    {
       
        // Raw axes give -1, 0 or 1 with no smoothing, so holding right and up gives (1, 1).
        direção = new Vector2(Input.GetAxisRaw("Horizontal"), Input.GetAxisRaw("Vertical"));

        // Horizontal input is tested first and wins on diagonals: (1, 1) sets 1 (right), not 3
        // (up). The codes are 2 for left, 1 for right, 4 for down, 3 for up and 0 for idle.
        if (direção.x < 0)
        {
            animaP.SetInteger("Mover", 2);
        }
        else if (direção.x > 0)
        {
            animaP.SetInteger("Mover", 1);
        }

        else if (direção.y < 0)
        {
            animaP.SetInteger("Mover",4);
        }

        else if (direção.y > 0)
        {
            animaP.SetInteger("Mover",3);
        }

        else
        {
            animaP.SetInteger("Mover", 0);
        }
    }

    void FixedUpdate()
    {
        // Inside FixedUpdate, Time.deltaTime returns the fixed step. With veloP 5, direction (1,
        // 0) and a 0.02 s step, the body moves 0.1 units per step.
        Rigid.MovePosition(Rigid.position + direção * veloP * Time.deltaTime);
    }

    void OnTriggerEnter2D(Collider2D collision)
    {
        if (collision.gameObject.tag == "chave1")
        {
            mensagemUI.SetActive(true);
            Invoke("EsconderMensagem" , tempoNaTela);
            Destroy(collision.gameObject);
        }

        // The end trigger schedules acabou after Creditos seconds to load the menu scene, and
        // sends the monster and the player to their end positions.
        if (collision.gameObject.tag == "fim")
        {
            Acabou.SetActive(true);
            Final.SetActive(true);
            FinalT.SetActive(false);
            Invoke("acabou", Creditos);
            Invoke("acabou", Creditos);
            Destroy(collision.gameObject);
            monstro.transform.position = destinoM.position;
            transform.position = destinoI.position;
        }

        // Touching the monster does not move the player. It shows Susto, plays the sound and sends
        // the monster back to destinoM, and the overlay is hidden after tempoNaTela seconds.
        if (collision.gameObject.tag == "monstro")
        {

            Susto.SetActive(true);
            Invoke("EsconderMensagem", tempoNaTela);
            tocasom();
            monstro.transform.position = destinoM.position;
        }

        // FinalT is switched on here and stays on until the "fim" trigger switches it off. Final
        // only shows for tempofinal seconds.
        if (collision.gameObject.tag == "livros")
        {
            transform.position = destino.position;
            monstro.transform.position = destinoM.position;
            Final.SetActive(true);
            Invoke("EsconderFinal", tempofinal);
            Invoke("EsconderMensagem", tempofinal);

            Destroy(collision.gameObject);
            FinalT.SetActive(true);
        }

        // A destroyed UnityEngine.Object compares equal to null, so the door opens only after the
        // matching key object has been destroyed or the field was left empty.
        if (collision.gameObject.tag == "porta1" && ChaveMestra == null)
        {
            Destroy(collision.gameObject);
        }

        if (collision.gameObject.tag == "porta2" && Chave2 == null)
        {
            Destroy(collision.gameObject);
        }

        if (collision.gameObject.tag == "porta3" && Chave3 == null)
        {
            Destroy(collision.gameObject);
        }

        if (collision.gameObject.tag == "porta4" && Chave4 == null)
        {
            Destroy(collision.gameObject);
        }

    }

    /// <summary>
    /// Each pending call hides all three overlays, whichever trigger scheduled it.
    /// </summary>
    void EsconderMensagem()
    {
        mensagemUI.SetActive(false);
        Acabou.SetActive(false);
        Susto.SetActive(false);
    }

    void EsconderFinal()
    {
        Final.SetActive(false);
    }

    void tocasom()
    {

        audioSource.Play();
    }

    /// <summary>
    /// LoadScene by name needs cenaMenu to be a scene included in the build.
    /// </summary>
    void acabou()
    {
        mensagemUI.SetActive(false);
        Acabou.SetActive(false);
        Susto.SetActive(false);
        SceneManager.LoadScene(cenaMenu);
    }
}
