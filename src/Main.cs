/*
 * Caps the frame rate at 30 in Awake, then initialises the game in Start.
 */
using UnityEngine;

public class Main : MonoBehaviour
{
    [SerializeField]
    Game game;

    void Awake()
    {
        Application.targetFrameRate = 30;
    }

    void Start()
    {
        game.Init();
    }
}
