/*
 * Shows the top place of the score. It waits for the MUpdate flag that HundredThousandsDigit sets
 * on ScoreBox when it wraps, clears the flag, adds one and redraws. It is the last link in the
 * carry chain, so it raises no flag of its own.
 */
using UnityEngine;

public class MillionsDigit : MonoBehaviour
{
    public SpriteRenderer SpriteRenderer;
    public Controller Controller;
    public Transform Transform;
    public ScoreBox ScoreBox;
    public int Score;
    public float ScoreTimer;
    
    public Sprite[] Number = new Sprite[10];
    
    private void Start()
    {
        Transform = GetComponent<Transform>();
        SpriteRenderer = GetComponent<SpriteRenderer>();
        // The parent's ScoreBox holds MUpdate, so this object has to sit directly under the
        // ScoreBox object.
        ScoreBox = Transform.parent.GetComponent<ScoreBox>();
        Controller = GameObject.Find("Controller").GetComponent<Controller>();
    }

    private void Update()
    {
        if (ScoreBox.MUpdate)
        {
            ScoreBox.MUpdate = false;
            Score++;
            SpriteUpdate();
        }
    }

    void SpriteUpdate()
    {
        // Sprites are reloaded from the Resources folder on every call, and the slot number equals
        // the digit shown, so Number[3] holds the image loaded from Sprites/Score/3.
        Number[0] = Resources.Load<Sprite>("Sprites/Score/0");
        Number[1] = Resources.Load<Sprite>("Sprites/Score/1");
        Number[2] = Resources.Load<Sprite>("Sprites/Score/2");
        Number[3] = Resources.Load<Sprite>("Sprites/Score/3");
        Number[4] = Resources.Load<Sprite>("Sprites/Score/4");
        Number[5] = Resources.Load<Sprite>("Sprites/Score/5");
        Number[6] = Resources.Load<Sprite>("Sprites/Score/6");
        Number[7] = Resources.Load<Sprite>("Sprites/Score/7");
        Number[8] = Resources.Load<Sprite>("Sprites/Score/8");
        Number[9] = Resources.Load<Sprite>("Sprites/Score/9");


        SpriteRenderer = GetComponent<SpriteRenderer>();
        SpriteRenderer.sprite = Number[Score];
    }
}
