/*
 * Drives the menu by switching serialized panels and buttons on and off, then loads the game scene
 * by name. Each open method hides the three main buttons and each close method shows them again.
 * The view stays consistent only if opening and closing are called in matching pairs.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class Menu1 : MonoBehaviour
{
    [SerializeField] private string CenaJogo;
    [SerializeField] private GameObject PainelMenu, PainelConfig, PainelConfig2, PainelConfig3, butsair, PainelCred
                                        ,butAbrir, butConfig, butCred;

    public void jogar()
    {
        SceneManager.LoadScene(CenaJogo);
    }

    public void abrirOP()
    {
        butAbrir.SetActive(false);
        butConfig.SetActive(false);
        butCred.SetActive(false);
        PainelConfig.SetActive(true);
        butsair.SetActive(true);

    }

    /// <summary>
    /// Closes all three options pages and the exit button, so it works from whichever page is
    /// showing.
    /// </summary>
    public void fecahrOP()
    {
        butAbrir.SetActive(true);
        butConfig.SetActive(true);
        butCred.SetActive(true);
        butsair.SetActive(false);
        PainelConfig3.SetActive(false);
        PainelConfig.SetActive(false);
        PainelConfig2.SetActive(false);
    }

    /// <summary>
    /// The credits view also hides the first options page, but it leaves butsair and pages 2 and 3
    /// as they were.
    /// </summary>
    public void abrirCR()
    {
        butAbrir.SetActive(false);
        butConfig.SetActive(false);
        butCred.SetActive(false);
        PainelConfig.SetActive(false);
        PainelCred.SetActive(true);
    }

    public void fecharCr()
    { 
        butAbrir.SetActive(true);
        butConfig.SetActive(true);
        butCred.SetActive(true);
        PainelCred.SetActive(false);
    }

    /// <summary>
    /// Moves to page 2. The other two pages are switched off so that only one options page shows at
    /// a time.
    /// </summary>
    public void proxOP()
    {
        butAbrir.SetActive(false);
        butConfig.SetActive(false);
        butCred.SetActive(false);
        PainelConfig2.SetActive(true);
        PainelConfig.SetActive(false);
        PainelConfig3.SetActive(false);
    }

    public void ultimoOP()
    {
        butAbrir.SetActive(false);
        butConfig.SetActive(false);
        butCred.SetActive(false);
        PainelConfig3.SetActive(true);
        PainelConfig.SetActive(false);
        PainelConfig2.SetActive(false);
    }
}
