/*
 * Shows a tooth sprite with a highlight mask. Start gives the mask's Animator the highlight
 * controller and hides the mask, and setHighlight shows or hides the mask and records the flag.
 */
using UnityEngine;
/// <summary>
/// 牙齿 
/// </summary>
public class Tooth : MonoBehaviour
{
    public SpriteRenderer main;//牙齿本身
    public SpriteRenderer animMask;//高亮
    public RuntimeAnimatorController highlightAnimtor;
    internal Animator maskAnimator;

    internal bool isHighlight; //是否高亮

    void Start()
    {
        InitHighlightAnim();
    }

    void Update()
    {

    }

    private void InitHighlightAnim()
    {
        maskAnimator = animMask.gameObject.GetComponent<Animator>();
        maskAnimator.runtimeAnimatorController = highlightAnimtor;
        setHighlight(false);
    }

    public void setHighlight(bool flag)
    {
        isHighlight = flag;
        animMask.gameObject.SetActive(flag);
    }
}
