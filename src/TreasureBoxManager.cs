/*
 * Runs the bean treasure box panel. SetBeans resets the counters, pre-creates bean objects and
 * shows the panel. Each OnOpen plays the open animation, raises targetCount by NextCount, plays
 * that many beans and counts the label up. Once every bean has been given, the panel hides after 3
 * s.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
/// <summary>
/// 芽芽豆宝箱
/// </summary>
public class TreasureBoxManager : MonoBehaviour
{
    public GameObject box_open;
    public GameObject box_close;
    public GameObject BeanPref;
    public Text resultText;

    /// <summary>
    /// True after an opening until OnClosed clears it, which it does only while beans remain;
    /// OnOpen is ignored in the meantime.
    /// </summary>
    internal bool boxClosed;
    internal bool beansRest;
    internal List<Bean> beans;

    internal const string resultPref = "芽芽豆 * ";
    internal string IdleAnim = "idle";
    internal string OpenAnim = "open";

    internal Vector3 beanStartPos = new Vector3(0, -100, 0);
    internal Animator animator;

    internal int totalBeanCount;
    internal int getBeanCount;
    internal int targetCount;
    internal const int OpenCount = 1;
    internal int NextCount;
    void Start()
    {
        animator = GetComponent<Animator>();

        gameObject.SetActive(false);
        beans = new List<Bean>();
    }

    void Update()
    {
    }

    //数量增加
    private void startIncreaseAnim()
    {
        StartCoroutine(increaseBean());
    }
    //数量增加Coroutine
    private IEnumerator increaseBean()
    {
        // Adds one bean to the label every 0.04 s until targetCount, so five beans take 0.2 s. The
        // increment comes before the check, so the label rises at least once.
        yield return new WaitForSeconds(0.04f);
        getBeanCount ++;
        resultText.text = resultPref + getBeanCount;
        if (getBeanCount < targetCount)
        {
            StartCoroutine(increaseBean());
        }

    }
    //添加豆子
    private void AddBean()
    {
        GameObject newBean = Instantiate(BeanPref);
        RectTransform rect = newBean.GetComponent<RectTransform>();
        rect.SetParent(GetComponent<RectTransform>());
        rect.anchoredPosition = beanStartPos;
        rect.localScale = Vector3.one;
        beans.Add(newBean.GetComponent<Bean>());
    }

    private void readyBeans()
    {
        // The bean list is only topped up, never shrunk, so its objects are reused across SetBeans
        // calls.
        if (beans.Count < NextCount)
        {
            int addCount = NextCount - beans.Count;
            for (int i = 0; i < addCount; i++)
            {
                AddBean();
            }
        }
    }

    private IEnumerator OnFinish()
    {
        yield return new WaitForSeconds(3f);
        
        gameObject.SetActive(false);       
    }

   //是否关闭
    private void OnClosed()
    {
        if (beansRest)
        {
            boxClosed = false;
        }
    }

    //根据上一阶段的数量，来计算本次需要的豆子总数
    public void SetBeans(int count)
    {
        totalBeanCount = count;
        targetCount = getBeanCount = 0;
        resultText.text = resultPref + getBeanCount;
        // With OpenCount 1, NextCount equals the total, so all beans come out in one opening; a
        // count of 5 gives NextCount 5.
        NextCount = Mathf.FloorToInt(totalBeanCount / OpenCount);
        beansRest = true;
        boxClosed = false;
        readyBeans();
        gameObject.SetActive(true);
    }

    //点击打开宝箱豆豆的取出是OnOpen()执行
    public void OnOpen()
    {
       if (boxClosed)
        {
            return;
        }
        boxClosed = true;
        animator.Play(OpenAnim);

        targetCount += NextCount;
        if (targetCount >= totalBeanCount)
        {
            //数量，获取最后次的数值
            NextCount -= targetCount - totalBeanCount;
            targetCount = totalBeanCount;
            beansRest = false;
            StartCoroutine(OnFinish());
            
        }
           
        //数量增加动画
        startIncreaseAnim();
        for (int i = 0; i < NextCount; i++)
        {
            beans[i].Play();
        }

    }
}
