using UnityEngine;

public partial class Primary
{
    /// <summary>
    /// Takes the hero's Animator and arranges the stage: the scene object named by think (the
    /// sequence) holds one child per route (block); the child named route stays active and its
    /// siblings are set inactive, so only that route's hazards run.
    /// </summary>
    void arrangeStage(string think, string route)
    {
        anim = GetComponent<Animator>();

        foreach (Transform child in GameObject.Find(think).transform)
        {
            child.gameObject.SetActive(child.gameObject.name == route);
        }
    }

    /// <summary>
    /// Destroys the sequence's object once the credits are on; a later call finds nothing.
    /// </summary>
    void DestroyFinale()
    {
        GameObject stage = GameObject.Find(thinkGet);
        if (stage != null)
        {
            Destroy(stage);
        }
    }
}
