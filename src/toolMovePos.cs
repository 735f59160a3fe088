/*
 * Wraps the Animator that poses the teaching tool. It maps numeric ids and named calls to
 * animation states, with "nodo" as the rest state played at Start and by PAPstop. changePos counts
 * calls while TeachGameManager.instance.ischose is true; at six it clears ischose and returns to
 * rest.
 */
using UnityEngine;

public class toolMovePos : MonoBehaviour {
    private int chooseCount;
     public Animator toolmove;
    // Use this for initialization
    void Start () {
        toolmove.Play("nodo");
     }
	
	// Update is called once per frame
	void Update () {
	    
	}
    /// <summary>
    /// Each call while ischose is true adds one; the sixth clears ischose and plays rest. While
    /// ischose is false, every call zeroes the count and plays rest.
    /// </summary>
    void changePos() {
        if (TeachGameManager.instance.ischose)
        {
            chooseCount = chooseCount + 1;
        }
        else
        {
            chooseCount = 0;
            toolmove.Play("nodo");
        }
        if (chooseCount >= 6 && TeachGameManager.instance.ischose)
        {
            TeachGameManager.instance.ischose = false;
            chooseCount = 0;
            toolmove.Play("nodo");
        }
    }
    /// <summary>
    /// Ids 1 to 4 choose a state. Any other id leaves the current animation playing.
    /// </summary>
    public void playAnim(int types)
    {
        
            if (types == 1)
            {
                toolmove.Play("nol");
            }
            else if (types == 2)
            {
                toolmove.Play("New anim1");
            }
            else if (types == 3)
            {
                toolmove.Play("topdowns");
            }
            else if (types == 4)
            {
                toolmove.Play("leftright");
            }

        
    }
    public void PAPbrushingL() {
        toolmove.Play("nol");
    }
    public void PAPbrushingR() {
        toolmove.Play("nor");
    }
    public void FloatingbrushL() {
        toolmove.Play("New anim1");
    }
    public void FloatingbrushR()
    {
        toolmove.Play("new animation3");
    }
    public void PAPstop() {
        toolmove.Play("nodo");
    }
    
}
