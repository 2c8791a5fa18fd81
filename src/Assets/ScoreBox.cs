/*
 * Holds the carry flags that the digit scripts pass up to each other. It also keeps the score box
 * 8.6 units ahead of the player, at a fixed height and depth.
 */
using UnityEngine;

public class ScoreBox : MonoBehaviour
{
    public Transform Transform;
    public Player Player;
    public bool TUpdate;
    public bool HUpdate;
    public bool ThUpdate;
    public bool TthUpdate;
    public bool HthUpdate;
    public bool MUpdate;
    public bool StopScore;

    private void Start()
    {
        Player = GameObject.Find("Player").GetComponent<Player>();
        Transform = gameObject.GetComponent<Transform>();
    }

    private void FixedUpdate()
    {
        // In Unity a destroyed Player compares equal to null, so the box stops following and
        // StopScore halts the ones timer.
        if( Player != null)
        {
            Vector3 Position = new Vector3(0, 5.1f, 2) ;
            Position.x = Player.transform.position.x + 8.6f;
            Transform.position = Position;
        }
        else
        StopScore = true;
    }
}
