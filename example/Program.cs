// The engine's part: loads the menu, then runs one command a line at 60 frames a second through
// the stand-in engine and prints the game's state after each, until the end of input.
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;

// Subscribed before the first load, since LoadScene only records the scene name and the build
// happens when that frame ends.
SceneManager.sceneLoaded += Scenes.Build;
SceneManager.LoadScene("Menu");
// Ends a frame so that the pending menu load is applied and the menu is built before any command
// is read.
Engine.Frame();
string command;
while ((command = Console.ReadLine()) != null)
{
    var words = command.Split(' ', StringSplitOptions.RemoveEmptyEntries);
    // Stays 1 for the one-word commands. For two-word ones TryParse overwrites it, so "wait 30"
    // runs 30 frames, and a negative count runs none but still prints the state.
    int frames = 1;
    bool known = words.Length switch
    {
        1 => words[0] is "jump" or "use" or "begin",
        2 => words[0] is "right" or "left" or "wait" && int.TryParse(words[1], out frames),
        _ => false
    };
    if (!known)
    {
        Console.WriteLine("usage: right N | left N | wait N | jump | use | begin");
        continue;
    }
    // The axis holds for every frame of the command and is reset afterwards, so the next command
    // starts with no movement input.
    Input.SetAxis("Horizontal", words[0] == "right" ? 1 : words[0] == "left" ? -1 : 0);
    if (words[0] == "jump")
        Input.PressButton("Jump");
    if (words[0] == "use")
        Input.PressButton("Use");
    // A destroyed BeginJourney tests false, so "begin" outside the menu just runs one frame.
    if (words[0] == "begin" && Scenes.Begin)
    {
        // The button's frame, then the new scene's first.
        Scenes.Begin.Journey();
        frames = 2;
    }
    for (int i = 0; i < frames; i++)
        Engine.Frame();
    Input.SetAxis("Horizontal", 0);
    Console.WriteLine(Status());
}

static string Status()
{
    var status = "scene " + SceneManager.GetActiveScene().name;
    var mom = PlayerController.main;
    if (mom)
    {
        status += $" | Mom {(Vector2)mom.transform.position} dir {mom.dir} {mom.Anim.state}{(mom.Grounded ? " grounded" : " in the air")}";
        // Positions are cast to Vector2 to get its two-decimal ToString.
        status += $" | {mom.Minors.Count} ducklings" + string.Concat(mom.Minors.Select(m => " " + (Vector2)m.transform.position));
        status += $" | camera {(Vector2)CameraControl.main.transform.position}";
        if (DialogSystem.main.DialogBox.enabled)
            status += $" | dialog \"{DialogSystem.main.Line.text}\"";
        status += UseTip.main.ShowTip ? " | use tip shows" : "";
        status += BlackScreenHeartBeat.main.Panel.enabled ? " | blackout" : "";
        status += $" | log {(Scenes.Log ? "there" : "gone")}, {Scenes.Walls().Length} walls";
    }
    status += $" | MinorCount {PlayerController.MinorCount}";
    if (MusicPlayer.main)
    {
        var music = MusicPlayer.main.GetComponent<AudioSource>();
        status += $" | music {music.clip.name} {(music.isPlaying ? "playing" : "stopped")}";
    }
    return status;
}
