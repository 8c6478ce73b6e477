/*
 * Plays level 1 from the main menu and back through the game's own scripts, printing each state it
 * checks along the way. Each Engine.Run turns seconds into 0.02 s frames. The exit code is 0 only
 * when level 2 shows as unlocked on the second visit to the menu.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

// Does the host's part, as Unity would: the scenes in build order, the frames, and a player's taps
// on the buttons. Every result printed comes from the game's scripts.
Engine.AddScene("Main_Menu", Scenes.MainMenu);
Engine.AddScene("Level1", Scenes.Level1);
// LoadLevel only schedules the scene. Of the 5 frames in Run(0.1f), the first builds the menu at
// its end, and the later ones give its scripts Awake, Start and Update.
Application.LoadLevel("Main_Menu");
Engine.Run(0.1f);

// Find returns only active objects, so this needs the menu built by the frames above.
Menus_Script_Handler menu = GameObject.Find("Menus_Script").GetComponent<Menus_Script_Handler>();
Step("Play");
menu.playButton();
Console.WriteLine("Level 1 open: " + menu.level[0].GetComponent<Button>().interactable + ", level 2 open: " + menu.level[1].GetComponent<Button>().interactable);

Step("Level 1");
menu.PlayLevel(1);
// Runs 75 frames, long enough for the loading screen to give way to the objective dialog.
Engine.Run(1.5f);
Gameplay_Script_Handler gsh = GameObject.Find("Gameplay_Script").GetComponent<Gameplay_Script_Handler>();
Console.WriteLine("Objective: " + Scenes.DialogText(gsh.objective_dailoug));

Step("OK on the objective");
gsh.Ok_dailoug_pressed();
Engine.Run(2.5f);
Console.WriteLine("Main camera on: " + gsh.main_camera.activeSelf);

Step("Drive into the parking spot");
GameObject spot = GameObject.Find("Parking Spot");
// Stands in for the physics: OnTriggerEnter is called by name on every script of the truck, with
// the spot's collider as argument.
GameObject.Find("Dump Truck").SendMessage("OnTriggerEnter", spot.GetComponent<Collider>());
// The spot starts with the red material from Scenes.Level1. Colour equality is approximate.
Console.WriteLine("Parking spot green: " + (spot.GetComponent<MeshRenderer>().material.color == new Color(0, 1, 0)));

Step("Tip the dumper");
gsh.vcs.dumperTruck_Controller();
Engine.Run(2.5f);
Console.WriteLine("Sand on place: " + gsh.vcs.sand_on_place.activeSelf);

Step("Wait for the level to complete");
// Runs 600 frames.
Engine.Run(12);
Console.WriteLine("Level complete shown: " + gsh.level_complete.activeSelf);

Step("Home");
gsh.home();
Engine.Run(0.1f);
// Home loads a new scene, which clears every object, so the menu is looked up afresh.
menu = GameObject.Find("Menus_Script").GetComponent<Menus_Script_Handler>();

Step("Play");
menu.playButton();
bool levelTwoOpen = menu.level[1].GetComponent<Button>().interactable;
Console.WriteLine("Level 2 open: " + levelTwoOpen);
return levelTwoOpen ? 0 : 1;

static void Step(string what) { Console.WriteLine("> " + what); }
