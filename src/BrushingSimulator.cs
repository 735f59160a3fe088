/*
 * Turns drags on a UI image into simulated brushing data for GameManager. While startBrushing has
 * enabled play, each drag moves the brush inside a clamped area, and every reversal of horizontal
 * direction marks an edge; the span and time between consecutive edges form one stroke, whose
 * speed is reported live and stored. OnEndDrag or stopBrushing ends a session and adds its
 * duration, and getMeanSpec averages the stored strokes into percentages of fixed speed, width and
 * stage-time units.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using System.Collections.Generic;


/// <summary>
/// Drag points are read in this object's RectTransform local space.
/// </summary>
[RequireComponent(typeof(Image))]
public class BrushingSimulator : MonoBehaviour, IBeginDragHandler, IDragHandler, IEndDragHandler {

    const float LimitX = 230;
    const float LimitY = 130;

    public bool isDragging;
    public GameObject m_Brush;

    GameManager gameManager;
    bool isPlaying;
    /// <summary>
    /// SpeedUnit and WideUnit are the 100 percent marks: 2000 units per second and 400 units
    /// across.
    /// </summary>
    float SpeedUnit = 2000;
    float WideUnit = 400;

    /// <summary>
    /// TimeUnit comes only from setStageTime and divides brushingTime in getMeanSpec, so it must be
    /// set before a mean is requested once strokes exist.
    /// </summary>
    float TimeUnit;

    float brushStartTime;
    float brushingTime;
    
    bool isFirstPos = false;
    bool isFirstEdge = false;
    bool lastDirection;
    EdgePosition lastEdge;
    Vector2 lastBrushPos = Vector2.zero;
    List<BrushingSpec> specs = new List<BrushingSpec>();

    public void OnBeginDrag(PointerEventData data)
    {
    }
    public void OnDrag(PointerEventData data)
    {
        if (m_Brush != null)
        {
            Vector2 pos = getDraggedPosition(data);
            // Zero is the failure value of getDraggedPosition, so a point mapping exactly to the
            // centre is skipped as well.
            if (pos.Equals(Vector2.zero))
            {
                return;
            }
            RectTransform dragTr = m_Brush.GetComponent<RectTransform>();
            dragTr.localPosition = pos;
            if (isPlaying)
            {
                // The first accepted drag while playing opens a session: it starts the timer and
                // seeds lastBrushPos without any edge check.
                if (!isDragging)
                {
                    isDragging = true;
                    isFirstPos = true;
                    brushStartTime = Time.time;
                    lastBrushPos = getDraggedPosition(data);
                    GameManager.instance.OnBrushingStateChange(true);
                }
                else
                {
                    checkIfEdgePos(pos);
                    GameManager.instance.onPlayerTrigger();
                }
                
            }
        }
    }
    public void OnEndDrag(PointerEventData eventData)
    {
        if (!isDragging)
        {
            return;
        }
        DoStopBrushing();
        brushingTime += Time.time - brushStartTime;
    }


    Vector2 getDraggedPosition(PointerEventData data)
    {
        Vector2 vector;
        // Clamped to ±LimitX by ±LimitY.
        if (RectTransformUtility.ScreenPointToLocalPointInRectangle(GetComponent<RectTransform>(), data.position, data.pressEventCamera, out vector))
        {
            if (vector.x > LimitX)
            {
                vector.x = LimitX;
            }
            else if (vector.x < -LimitX)
            {
                vector.x = -LimitX;
            }
            if (vector.y > LimitY)
            {
                vector.y = LimitY;
            }
            else if (vector.y < -LimitY)
            {
                vector.y = -LimitY;
            }
            return vector;
        }
        return Vector2.zero;
    }

    void checkIfEdgePos(Vector2 pos)
    {
        // Moving right gives true; no horizontal movement counts as moving left.
        bool direction = pos.x - lastBrushPos.x > 0;
        if (isFirstPos)
        {
            isFirstPos = false;
        }
        else
        {
            // A change of direction marks an edge. The first edge only becomes the reference; each
            // later one closes a stroke with the previous edge. Example: edges at x -200 and 200,
            // 0.2 s apart, give width 400 and speed 2000, both reported as 100.
            if (lastDirection != direction)
            {
                EdgePosition edgePos = new EdgePosition();
                edgePos.position = pos;
                edgePos.time = Time.time;
                //记录边界位置
                if (!isFirstEdge)
                {
                    isFirstEdge = true;
                }
                else
                {
                    float brushTime = edgePos.time - lastEdge.time;
                    float brushWide = Vector2.Distance(lastEdge.position, edgePos.position);
                    float brushSpeed = brushWide / brushTime;
                    specs.Add(new BrushingSpec { speed = brushSpeed, wide = brushWide });
                    DeviceData data = new DeviceData();
                    data.brushingSpeed = 100 * brushSpeed / SpeedUnit;
                    data.brushingTime = brushTime;
                    data.brushingWide = 100 * brushWide / WideUnit;
                    updateData(data);
                }
                lastEdge = edgePos;
            }
        }
        lastBrushPos = pos;
        lastDirection = direction;
    }

    void init()
    {
        reset();
        specs.Clear();
        brushingTime = 0;
    }

    /// <summary>
    /// onPlayerTriggerEnd is sent only while isPlaying is set; stopBrushing runs this before
    /// clearing the flag, so ending play still sends it.
    /// </summary>
    void reset()
    {
        isDragging = false;
        isFirstPos = false;
        isFirstEdge = false;
        if (isPlaying)
        {
            GameManager.instance.onPlayerTriggerEnd();
        }
    }

    void DoStopBrushing()
    {
        reset();
        GameManager.instance.OnBrushingStateChange (false);
        GameManager.instance.OnUpdateBrushingSpeed(0);
    }

    void updateData(DeviceData data)
    {
        GameManager.instance.OnUpdateBrushingSpeed(data.brushingSpeed);
    }

    public void startBrushing()
    {
        init();
        isPlaying = true;
    }

    public void stopBrushing()
    {
        // The open session's time is added before DoStopBrushing clears isDragging.
        if (isDragging)
        {
            brushingTime += Time.time - brushStartTime;
        }
        DoStopBrushing();

        isPlaying = false;
    }

    public void setStageTime(float stageTime)
    {
        TimeUnit = stageTime;
    }

    public DeviceData getMeanSpec()
    {
        DeviceData meanData = new DeviceData();
        meanData.brushingSpeed = 0f;
        meanData.brushingWide = 0;
        meanData.brushingTime = 0;
        // Asking for the mean ends play first, so an open session's time is counted.
        if (isPlaying)
        {
            stopBrushing();
        }
        // With no completed stroke all three values stay 0, even if brushing time was recorded.
        if (specs.Count > 0)
        {
            float speed = 0;
            float wide = 0;
            for (int i = 0; i < specs.Count; i++)
            {
                speed += specs[i].speed;
                wide += specs[i].wide;
            }
            // Example: strokes of speed 1000 and 3000 average 2000, giving 100.
            meanData.brushingSpeed = 100 * (speed / specs.Count) / SpeedUnit;
            meanData.brushingWide = 100 * (wide / specs.Count) / WideUnit;
            meanData.brushingTime = 100 * brushingTime / TimeUnit;
        }
        return meanData;
    }
}
