/*
 * Awake puts this component in Instance, and RespawnPlayer moves the player to the respawn point's
 * position and shows it again.
 */
using UnityEngine;

public class GameController : MonoBehaviour
{
    public static GameController Instance;

    public GameObject player;
    public Transform respawnPoint;

    void Awake()
    {
        Instance = this;
    }

    public void RespawnPlayer()
    {
        player.transform.position = respawnPoint.position;
        player.SetActive(true);
    }
}
