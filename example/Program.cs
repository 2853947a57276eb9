/*
 * Runs one pass through the game with no player: the menu, level one, its completion and the way
 * back, reading each script's shown state after each step. A scene load only clears objects, so
 * Scenes builds each scene again after it.
 */
using System;
using UnityEngine;

// Plays the engine's part for the game's scripts: builds each scene's objects, steps frames and
// presses what a player presses, printing what each step shows.
Scenes.Menu menu = Scenes.BuildMenu();
// One frame runs Start on every new script, so what Start sets is read here, not what the builder
// left.
Host.Step();
Console.WriteLine("Menu opened: MainMenu shown " + menu.Main.MainMenu.activeSelf + ", levelSelection shown " + menu.Main.levelSelection.activeSelf);

menu.Main.PlayButtonClicked();
Console.WriteLine("Play: levelSelection shown " + menu.Main.levelSelection.activeSelf + ", ModeSelection " + PlayerPrefs.GetInt("ModeSelection"));

menu.Levels.LevelButtonClicked(0);
Console.WriteLine("Level 1: CurrentLevel " + PlayerPrefs.GetInt("CurrentLevel") + ", Play shown " + menu.Levels.playbtn.activeSelf);

menu.Levels.Playclick();
// Wait(1) steps 50 frames of 0.02 seconds, letting any invokes and coroutines started by the click
// run.
Host.Wait(1);
Console.WriteLine("Play: scene loaded " + Application.loadedLevelName);

Scenes.Level level = Scenes.BuildLevel();
Host.Step();
Console.WriteLine(level.Manager.LevelNoText.text + ": " + level.Manager.ObjectiveText.text + "; game buttons shown " + level.Gameplay.GameButtons.activeSelf);

level.Objective.OkButtonClicked();
Host.Wait(1);
Console.WriteLine("OK: game started " + GameplayScript.isGameStarted + ", objective shown " + level.Objective.ObjectiveDialog.activeSelf + ", game buttons shown " + level.Gameplay.GameButtons.activeSelf);

Scenes.Enter(level.Player.gameObject, "RoomComplete");
Console.WriteLine("RoomComplete: level-complete panel shown " + level.Gameplay.LevelCompletePanel.activeSelf + ", totalLevels " + PlayerPrefs.GetInt("totalLevels"));

level.Pause.HomeButtonClicked();
Console.WriteLine("Home: scene loaded " + Application.loadedLevelName);

// Home asked for the menu scene, which only unloaded the level, so the menu objects must be built
// again; saved values carry over.
menu = Scenes.BuildMenu();
Host.Step();
// locks[1] is the lock of level 2, named "lock 2".
Console.WriteLine("Menu again: level 2 unlocked " + !menu.Levels.locks[1].activeSelf + ", Play shown " + menu.Levels.playbtn.activeSelf);
