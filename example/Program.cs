// The host's part, as Unity would play it: the game server stand-in runs on this machine, the
// start scene holds the boot object with the game's own start MonoBehaviour, and the player loop
// is stepped frame by frame until the game shows its base screen; then the screen is printed.
using System;
using System.Diagnostics;
using System.Threading;
using Evtedor;
using Evtedor.Gui.Controllers;
using UnityEngine;

public static class Program
{
    public static int Main()
    {
        using (LocalServer.GameServer.Start())
        {
            EngineHost.StartScene = () => EngineHost.LoadScene("Start");
            EngineHost.StartScene();
            var clock = Stopwatch.StartNew();
            // The server answers in real time, so each frame also lets a little of it pass.
            while (UnityEngine.Object.FindObjectOfType<ScreenMain>() == null && clock.Elapsed.TotalSeconds < 30)
            {
                EngineHost.Step();
                Thread.Sleep(5);
            }
            for (var i = 0; i < 30; i++)
            {
                EngineHost.Step();
            }
            Console.WriteLine(EngineHost.DescribeScreen());
        }
        return 0;
    }
}
