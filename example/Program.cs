// The host's part: builds the scenes Unity would load and plays them from typed commands.
using System;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.SceneManagement;

public static class Program
{
    public static GameObject player, monstro;
    static string built;
    static Menu1 menu;
    static Areavision visao;
    /// <summary>
    /// shown holds the UI objects from the latest Show call, which Status lists; chaves and portas
    /// keep the keys and doors so Status can count those not yet destroyed, since a destroyed
    /// object compares equal to null.
    /// </summary>
    static GameObject[] shown, chaves, portas;

    public static void Main()
    {
        // Invariant culture makes float.Parse accept "0.5" and makes Status print "1.00" with a
        // dot, whatever the machine's locale.
        CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
        // Static fields survive between calls to Main, so built is cleared first; otherwise, if an
        // earlier run ended in Menu, Build would return early and keep references to destroyed
        // objects.
        built = null;
        SceneManager.LoadScene("Menu");
        Build();
        string line;
        while ((line = Console.ReadLine()) != null)
        {
            var words = line.Split(' ');
            // A three-word line such as "1 0 10" sets the horizontal and vertical axes and runs
            // ten frames; any other line names a public Menu1 method, which is invoked without
            // arguments.
            if (words.Length == 3)
            {
                Input.axes["Horizontal"] = float.Parse(words[0]);
                Input.axes["Vertical"] = float.Parse(words[1]);
                // The loop stops once a frame changes the active scene, dropping the remaining
                // frames so none run against objects that the scene load destroyed.
                for (int i = 0; i < int.Parse(words[2]) && built == SceneManager.activeScene; i++)
                {
                    // The Areavision object is separate from the monster, so it is moved onto the
                    // monster before each frame.
                    if (visao != null) visao.transform.position = monstro.transform.position;
                    Engine.Frame();
                }
            }
            else
                typeof(Menu1).GetMethod(words[0]).Invoke(menu, null);
            // A menu call or a frame may have loaded another scene, so the objects are rebuilt
            // before the status line is printed.
            Build();
            Console.WriteLine(Status());
        }
    }

    static void Build()
    {
        if (built == SceneManager.activeScene) return;
        built = SceneManager.activeScene;
        if (built == "Menu")
        {
            menu = new GameObject("Menu").AddComponent<Menu1>();
            Set(menu, "CenaJogo", "Jogo");
            Show(menu, "PainelMenu PainelConfig PainelConfig2 PainelConfig3 butsair PainelCred butAbrir butConfig butCred");
            return;
        }
        player = Put("player", "player", 0, 0);
        player.AddComponent<Rigidbody2D>();
        player.AddComponent<Animator>();
        var mover = player.AddComponent<MovePlayer>();
        mover.veloP = 5;
        mover.cenaMenu = "Menu";
        mover.audioSource = player.AddComponent<AudioSource>();
        // Key i sits at (0, 2i+2) with tag chave1, and door i+1 at (-2i-2, 0) with its own tag;
        // for i = 1, Chave2 is at (0, 4) and porta2 at (-4, 0).
        var keys = new[] { "ChaveMestra", "Chave2", "Chave3", "Chave4" };
        chaves = keys.Select((name, i) => Put(name, "chave1", 0, 2 * i + 2)).ToArray();
        portas = keys.Select((name, i) => Put("porta" + (i + 1), "porta" + (i + 1), -2 * i - 2, 0)).ToArray();
        foreach (var chave in chaves) Set(mover, chave.name, chave);
        Put("livros", "livros", 3, 0);
        Put("fim", "fim", 0, -6);
        // A radius of 0 gives these markers no collider, so they serve only as target positions.
        mover.destino = Put("destino", "", 0, -3, 0).transform;
        mover.destinoI = Put("destinoI", "", 0, 0, 0).transform;
        mover.destinoM = Put("destinoM", "", 30, 30, 0).transform;
        monstro = mover.monstro = Put("monstro", "monstro", 6, 6);
        monstro.AddComponent<Rigidbody2D>();
        monstro.AddComponent<Animator>();
        monstro.AddComponent<SpriteRenderer>();
        visao = Put("Areavision", "", 6, 6, 4).AddComponent<Areavision>();
        monstro.AddComponent<ControleKpeta>().detecsao = monstro.AddComponent<seguirP>().detecsao = visao;
        Show(mover, "mensagemUI Acabou Final FinalT Susto");
    }

    static GameObject Put(string name, string tag, float x, float y, float radius = 0.5f)
    {
        var gameObject = new GameObject(name) { tag = tag };
        gameObject.transform.position = new Vector3(x, y, 0);
        if (radius > 0) gameObject.AddComponent<Collider2D>().radius = radius;
        return gameObject;
    }

    static void Show(MonoBehaviour script, string names)
    {
        shown = names.Split(' ').Select(name => Put(name, "", 0, 0, 0)).ToArray();
        foreach (var ui in shown)
        {
            // Only Menu1 starts with some panels active, namely those whose names occur in the
            // quoted list; every MovePlayer UI object starts hidden.
            ui.SetActive(script is Menu1 && "PainelMenu butAbrir butConfig butCred".Contains(ui.name));
            Set(script, ui.name, ui);
        }
    }

    /// <summary>
    /// Finds a public or private instance field by name; if the type lacks that name, GetField
    /// returns null and the call throws.
    /// </summary>
    static void Set(object script, string field, object value) =>
        script.GetType().GetField(field, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic).SetValue(script, value);

    static string Status()
    {
        string names = string.Join(", ", shown.Where(ui => ui.activeSelf).Select(ui => ui.name));
        if (built == "Menu") return $"scene=Menu shown=[{names}]";
        // visto is the number of entries in the Areavision's detectOBJ.
        return $"scene=Jogo player={At(player)} Mover={player.GetComponent<Animator>().GetInteger("Mover")} " +
            $"monstro={At(monstro)} Movers={monstro.GetComponent<Animator>().GetInteger("Movers")} " +
            $"visto={visao.detectOBJ.Count} chaves={chaves.Count(g => g != null)} " +
            $"portas={portas.Count(g => g != null)} som={player.GetComponent<AudioSource>().isPlaying} shown=[{names}]";
    }

    static string At(GameObject gameObject) => $"({gameObject.transform.position.x:F2}, {gameObject.transform.position.y:F2})";
}
