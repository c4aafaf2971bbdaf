/*
 * Drives Program.Main with scripted console input and checks the status line it prints after each
 * command. Play redirects Console input and output, so the commands run in order and Main returns
 * when the input ends. A command "h v n" sets the axes and runs n frames of 0.02 s. The tests pin
 * down menu panel switching, player movement codes, key pickup, doors, the books and end triggers,
 * and the demon's patrol, sight and scare.
 */
using System;
using System.IO;
using UnityEngine;
using Xunit;

public class JobTests
{
    /// <summary>
    /// Main reads until ReadLine returns null at the end of the joined commands; empty entries are
    /// dropped so the trailing newline adds no line.
    /// </summary>
    static string[] Play(params string[] commands)
    {
        var output = new StringWriter();
        Console.SetIn(new StringReader(string.Join("\n", commands)));
        Console.SetOut(output);
        Program.Main();
        return output.ToString().Split('\n', StringSplitOptions.RemoveEmptyEntries);
    }

    [Fact]
    public void MenuOpensItsPagesAndCredits()
    {
        // Each command is a Menu1 method name, and each output line shows the panels active after
        // it.
        var lines = Play("abrirOP", "proxOP", "ultimoOP", "fecahrOP", "abrirCR", "fecharCr");
        Assert.Equal("[PainelMenu, PainelConfig, butsair] [PainelMenu, PainelConfig2, butsair] [PainelMenu, PainelConfig3, butsair] " +
            "[PainelMenu, butAbrir, butConfig, butCred] [PainelMenu, PainelCred] [PainelMenu, butAbrir, butConfig, butCred]",
            string.Join(" ", lines).Replace("scene=Menu shown=", ""));
    }

    [Fact]
    public void PlayerWalksWithItsAnimation()
    {
        // lines[0] follows "jogar"; ten frames at axis 1 last 0.2 s, and with veloP 5 the expected
        // x of 1.00 equals 5 × 0.2.
        var lines = Play("jogar", "1 0 10", "-1 0 5", "0 1 3", "0 -1 3", "0 0 1");
        Assert.StartsWith("scene=Jogo player=(0.00, 0.00)", lines[0]);
        Assert.Contains("player=(1.00, 0.00) Mover=1 ", lines[1]);
        Assert.Contains("Mover=2 ", lines[2]);
        Assert.Contains("Mover=3 ", lines[3]);
        Assert.Contains("Mover=4 ", lines[4]);
        Assert.Contains("Mover=0 ", lines[5]);
    }

    [Fact]
    public void KeysAreTakenAndTheirMessageHides()
    {
        var lines = Play("jogar", "0 1 11", "0 0 190", "0 0 10", "0 1 60");
        Assert.EndsWith("chaves=3 portas=4 som=False shown=[mensagemUI]", lines[1]);
        Assert.EndsWith("[mensagemUI]", lines[2]);
        Assert.EndsWith("[]", lines[3]);
        Assert.Contains("chaves=0 ", lines[4]);
    }

    [Fact]
    public void DoorsOpenOnlyOnceTheirKeyIsTaken()
    {
        var lines = Play("jogar", "-1 0 90", "1 0 90", "0 1 11", "0 -1 11", "-1 0 90");
        Assert.Contains("chaves=4 portas=4 ", lines[1]);
        Assert.Contains("chaves=3 portas=3 ", lines[5]);
    }

    [Fact]
    public void BooksSendThePlayerToDestino()
    {
        var lines = Play("jogar", "1 0 20", "0 0 50");
        Assert.Contains("player=(0.00, -3.00) Mover=1 monstro=(30.00, 30.00)", lines[1]);
        Assert.EndsWith("[Final, FinalT]", lines[1]);
        Assert.EndsWith("[FinalT]", lines[2]);
    }

    [Fact]
    public void EndShowsTheCreditsThenTheMenu()
    {
        var lines = Play("jogar", "0 -1 51", "0 0 150", "0 0 100");
        Assert.Contains("player=(0.00, 0.00) Mover=4 monstro=(30.00, 30.00)", lines[1]);
        Assert.EndsWith("[Acabou, Final]", lines[1]);
        Assert.StartsWith("scene=Jogo", lines[2]);
        Assert.Equal("scene=Menu shown=[PainelMenu, butAbrir, butConfig, butCred]", lines[3]);
    }

    [Fact]
    public void DemonPatrolsTurnsAtItsLimitsAndKeepsItsSpeedCap()
    {
        var lines = Play("jogar", "0 0 724", "0 0 10");
        Assert.Contains("monstro=(34.96, 34.96)", lines[1]);
        Assert.Contains("monstro=(34.28, 35.36) Movers=1 ", lines[2]);

        // Engine.Frame is called directly after Main returns; the velocity (30, 40) has magnitude
        // 50 and must come back at 8 within three decimal places.
        var body = Program.monstro.GetComponent<Rigidbody2D>();
        body.linearVelocity = new Vector2(30, 40);
        Engine.Frame();
        Assert.Equal(8f, body.linearVelocity.magnitude, 3);
    }

    [Fact]
    public void DemonSeesAndChasesThePlayer()
    {
        // The diagonal moves take the player toward the monster's start at (6, 6) and then back
        // away.
        var lines = Play("jogar", "1 1 46", "1 1 1", "0 0 10", "-1 -1 40");
        Assert.Contains("monstro=(7.84, 7.84) Movers=3 visto=0 ", lines[1]);
        Assert.Contains("monstro=(7.88, 7.88) Movers=3 visto=1 ", lines[2]);
        Assert.Contains("monstro=(7.17, 7.17) Movers=1 visto=1 ", lines[3]);
        Assert.Contains("visto=0 ", lines[4]);
    }

    [Fact]
    public void DemonScaresThePlayer()
    {
        var lines = Play("jogar", "1 1 48", "0 0 33");
        Assert.Contains("monstro=(30.00, 30.00) Movers=1 visto=1 chaves=4 portas=4 som=True shown=[Susto]", lines[2]);
    }
}
