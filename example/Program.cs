using System.Linq;
using UnityEngine;

/// <summary>
/// The start: loads rm_PlayRoom and plays one short session at 60 frames a second as a player
/// would, printing what the screen would show after each step.
/// </summary>
public static class Program
{
    public static void Main()
    {
        PlayRoom.Register();
        Application.LoadLevel("rm_PlayRoom");
        Engine.Step(1 / 60f);
        Play("Waited 2 s for the start-up", 2);

        // The title spider hangs straight ahead: aim at the screen's centre and click.
        Input.mousePosition = new Vector3(400, 300, 0);
        Physics.Raycast(Camera.main.ScreenPointToRay(Input.mousePosition), out RaycastHit aim);
        Input.PressMouse(0);
        Play("Clicked at the title spider", 1 / 60f);

        // The stand-in has no physics: the thrown ball's contact is handed to what it was aimed at.
        aim.collider.gameObject.SendMessage("OnTriggerEnter", GameObject.FindGameObjectWithTag("Ball").GetComponent<Collider>());
        Play("The ball hit the title spider", 1 / 60f);
        Play("Walked 3 s", 3);
    }

    static void Play(string step, float seconds)
    {
        for (int frame = 0; frame < System.Math.Round(seconds * 60); frame++)
        {
            Engine.Step(1 / 60f);
        }
        var game = Camera.main.GetComponent<player>();
        var colour = game.ballNo.color;
        System.Console.WriteLine($"{step}: counter \"{game.ballNo.text}\" in ({colour.r:0.##}, {colour.g:0.##}, {colour.b:0.##}), " +
            $"ballNumber {player.ballNumber}, player z {game.transform.position.z:0.##}");
        var shown = new[] { game.roboCover, game.pauseBut, game.quitBut, game.musicVolBut, game.creditBut };
        System.Console.WriteLine("  triggers: " + string.Join(" | ", shown.Select(o => o.name + " " + string.Join(" ", o.GetComponent<Animator>().triggers))));
    }
}
