// Plays the engine's part: registers the scenes and prefabs, loads scene 0 and runs the game.
using Example;
using UnityEngine;

Scenes.Register();
UnityEngine.SceneManagement.SceneManager.LoadScene(0);
Engine.Run(2f);
