/*
 * Collects brushing samples from a connected device, or hands off to a BrushingSimulator, and
 * reduces a stage's samples to mean speed, width and time. startBrushing clears the sample list.
 * OnGetBrushingDate keeps samples faster than MinBrushingSpeed and reports brushing state to
 * GameManager. stopBrushing averages the kept samples into currentStageData. getStageScore turns
 * either that mean or the simulator's mean into an integer score and stores it in StageScores.
 * getBeanCount then turns all stored scores into a reward count, and setSimulator must be called
 * before these methods when Global.DeviceConnected is false.
 */
using System.Collections.Generic;
using UnityEngine;

public class DeviceInterface 
{
    /// <summary>
    /// Accepted device samples for the current stage; startBrushing clears it and OnGetBrushingDate
    /// appends to it.
    /// </summary>
    internal List<DeviceData> brushingData = new List<DeviceData>();
    /// <summary>
    /// init fills indices 0 through 15, so Global.StageCount must be at least 16 or init throws
    /// IndexOutOfRangeException.
    /// </summary>
    internal DeviceData[] tempData;
    /// <summary>
    /// One score per stage, indexed by stage number and written only by getStageScore.
    /// </summary>
    internal int[] StageScores;


    /// <summary>
    /// Holds the mean of the last stage's samples; stopBrushing overwrites it, and until then it
    /// keeps the previous stage's values.
    /// </summary>
    internal DeviceData currentStageData = new DeviceData
    {
        brushingSpeed = 0,
        brushingWide = 0,
        brushingTime = 0
    };

    /// <summary>
    /// Stays null until setSimulator is called, and is used only when no device is connected.
    /// </summary>
    internal BrushingSimulator simulator;

    public DeviceInterface()
    {
        init();
    }

    public static float MinBrushingScore = 0.1f;

    /// <summary>
    /// A value within Prefer ± Delta (90 to 110) earns the full sub-score, and each
    /// SpeedPerSubtract units beyond that band costs 0.1. The width and time groups below follow
    /// the same rule.
    /// </summary>
    public static float PreferBrushingSpeed = 100;
    public static float DeltaBrushingSpeed = 10;
    public static float MaxBrushingSpeedScore = 1f;
    public static float SpeedPerSubtract = 10f;

    /// <summary>
    /// A sample must be strictly faster than this to count as brushing, so a speed of exactly 10 is
    /// rejected.
    /// </summary>
    public static float MinBrushingSpeed = 10f;

    public static float PreferBrushingWide = 100;
    public static float DeltaBrushingWide = 10;
    public static float MaxBrushingWideScore = 1f;
    public static float WidePerSubtract = 10f;

    public static float PreferBrushingTime = 100;
    public static float DeltaBrushingTime = 10;
    public static float MaxBrushingTimeScore = 1f;
    public static float TimePerSubtract = 10f;

    /// <summary>
    /// STAGE_MAX_SCORE is the highest value getStageScore can produce, and getBeanCount uses it to
    /// turn a stage score into a percentage.
    /// </summary>
    public static float StageScoreUnit = 10f;
    public static float PassScore = 4f;
    public static float STAGE_MAX_SCORE = 30f;

    void init()
    {
        int count = Global.StageCount;

        tempData = new DeviceData[count];
        tempData[0] = new DeviceData
        {
            brushingSpeed = 110,
            brushingWide = 100,
            brushingTime = 100
        };
        tempData[1] = new DeviceData
        {
            brushingSpeed = 60,
            brushingWide = 50,
            brushingTime = 60,
        };
        tempData[2] = new DeviceData
        {
            brushingSpeed = 80,
            brushingWide = 90,
            brushingTime = 100,
        };
        tempData[3] = new DeviceData
        {
            brushingSpeed = 150,
            brushingWide = 70,
            brushingTime = 30,
        };
        tempData[4] = new DeviceData
        {
            brushingSpeed = 120,
            brushingWide = 50,
            brushingTime = 75,
        };
        tempData[5] = new DeviceData
        {
            brushingSpeed = 110,
            brushingWide = 75,
            brushingTime = 60,
        };
        tempData[6] = new DeviceData
        {
            brushingSpeed = 30,
            brushingWide = 50,
            brushingTime = 60
        };
        tempData[7] = new DeviceData
        {
            brushingSpeed = 30,
            brushingWide = 70,
            brushingTime = 120,
        };
        tempData[8] = new DeviceData
        {
            brushingSpeed = 50,
            brushingWide = 40,
            brushingTime = 110,
        };
        tempData[9] = new DeviceData
        {
            brushingSpeed = 70,
            brushingWide = 50,
            brushingTime = 110,
        };
        tempData[10] = new DeviceData
        {
            brushingSpeed = 110,
            brushingWide = 70,
            brushingTime = 100,
        };
        tempData[11] = new DeviceData
        {
            brushingSpeed = 30,
            brushingWide = 20,
            brushingTime = 60
        };
        tempData[12] = new DeviceData
        {
            brushingSpeed = 80,
            brushingWide = 90,
            brushingTime = 100,
        };
        tempData[13] = new DeviceData
        {
            brushingSpeed = 150,
            brushingWide = 70,
            brushingTime = 80,
        };
        tempData[14] = new DeviceData
        {
            brushingSpeed = 120,
            brushingWide = 50,
            brushingTime = 75,
        };
        tempData[15] = new DeviceData
        {
            brushingSpeed = 110,
            brushingWide = 75,
            brushingTime = 60,
        };
        // A new int array starts at zero, so every stage scores 0 until getStageScore runs for it.
        StageScores = new int[count];
    }

    /// <summary>
    /// Needs init to have allocated StageScores with at least Global.StageCount entries.
    /// </summary>
    void reset()
    {

        for (int i = 0; i < Global.StageCount; i++)
        {
            StageScores[i] = 0;
        }
    }
    void CalculateMeanData()
    {
        float sum_brushingSpeed = 0;
        float sum_brushingWide = 0;
        float sum_brushingTime = 0;

        if (brushingData.Count > 0)
        {
            for (int i = 0; i < brushingData.Count; i++)
            {
                sum_brushingSpeed += brushingData[i].brushingSpeed;
                sum_brushingWide += brushingData[i].brushingWide;
                sum_brushingTime += brushingData[i].brushingTime;
            }
        }

        // When no samples were collected the sums are divided by one, so all three means are zero.
        float count = Mathf.Max(1, brushingData.Count);
        // Means are taken over accepted samples only, because OnGetBrushingDate drops slow ones
        // before they reach the list.
        currentStageData.brushingSpeed = sum_brushingSpeed / count;
        currentStageData.brushingWide = sum_brushingWide / count;
        currentStageData.brushingTime = sum_brushingTime / count;

    }

    public void setSimulator(BrushingSimulator sim)
    {
        simulator = sim;
    }

    /// <summary>
    /// With a device, clearing the list starts a new stage; the samples then arrive through
    /// OnGetBrushingDate.
    /// </summary>
    public void startBrushing()
    {
        if (Global.DeviceConnected)
        {
            brushingData.Clear();

        }
        else
        {
            simulator.startBrushing();
        }
    }

    /// <summary>
    /// Must run before getStageScore, or a connected device scores the previous stage's mean.
    /// </summary>
    public void stopBrushing()
    {
        if (Global.DeviceConnected)
        {
            CalculateMeanData();
        }
        else
        {
            simulator.stopBrushing();
        }

    }

    public void OnGetBrushingDate(DeviceData data)
    {
        // The tooth face ID is forwarded for every sample, including rejected slow ones.
        GameManager.instance.OnUpdateToothId(data.currentToothFaceID);
        if (data.brushingSpeed > MinBrushingSpeed)
        {
            brushingData.Add(data);
            GameManager.instance.OnBrushingStateChange(true);
            GameManager.instance.OnUpdateBrushingSpeed(data.brushingSpeed);
        }
        else
        {
            // Rejected samples report speed 0 so the display shows no brushing.
            GameManager.instance.OnBrushingStateChange(false);
            GameManager.instance.OnUpdateBrushingSpeed(0f);
        }
    }

    /// <summary>
    /// stage must be a valid index into StageScores.
    /// </summary>
    public int getStageScore(int stage)
    {
        DeviceData mDevice;
        if (Global.DeviceConnected)
        {
            mDevice = currentStageData;
        }
        else
        {
            mDevice = simulator.getMeanSpec();
        }

        float mBrushingSpeedScore = MaxBrushingSpeedScore;
        if(mDevice.brushingSpeed < PreferBrushingSpeed- DeltaBrushingSpeed)
        {
            // Example: a mean speed of 60 is 30 below 90, so the penalty is 0.1 * 30 / 10 = 0.3
            // and the sub-score is 0.7.
            mBrushingSpeedScore -= 0.1f*(((PreferBrushingSpeed - DeltaBrushingSpeed) - mDevice.brushingSpeed) / SpeedPerSubtract);
        }else if(mDevice.brushingSpeed > PreferBrushingSpeed + DeltaBrushingSpeed)
        {
            mBrushingSpeedScore -= 0.1f * ((mDevice.brushingSpeed - (PreferBrushingSpeed + DeltaBrushingSpeed)) / SpeedPerSubtract);
        }
        // Speeds far outside the band, such as 0 or 250, would push the sub-score below 0.1, so it
        // is clamped to MinBrushingScore.
        if (mBrushingSpeedScore < MinBrushingScore)
        {
            mBrushingSpeedScore = MinBrushingScore;
        }

        // Width is scored like speed: 50 is 40 below 90, so the sub-score is 1 - 0.4 = 0.6.
        float mBrushingWideScore = MaxBrushingWideScore;
        if (mDevice.brushingWide < PreferBrushingWide - DeltaBrushingWide)
        {
            mBrushingWideScore -= 0.1f * ((PreferBrushingWide - DeltaBrushingWide - mDevice.brushingWide) / WidePerSubtract);
        }
        else if (mDevice.brushingWide > PreferBrushingWide + DeltaBrushingWide)
        {
            mBrushingWideScore -= 0.1f * ((mDevice.brushingWide - (PreferBrushingWide + DeltaBrushingWide)) / WidePerSubtract);
        }
        if (mBrushingWideScore < MinBrushingScore)
        {
            mBrushingWideScore = MinBrushingScore;
        }

        // Time is scored the same way: 120 is 10 above 110, so the sub-score is 0.9.
        float mBrushingTimeScore = MaxBrushingTimeScore;
        if (mDevice.brushingTime < PreferBrushingTime - DeltaBrushingTime)
        {
            mBrushingTimeScore -= 0.1f * ((PreferBrushingTime - DeltaBrushingTime - mDevice.brushingTime) / TimePerSubtract);
        }
        else if (mDevice.brushingTime > PreferBrushingTime + DeltaBrushingTime)
        {
            mBrushingTimeScore -= 0.1f * ((mDevice.brushingTime - (PreferBrushingTime + DeltaBrushingTime)) / TimePerSubtract);
        }
        if (mBrushingTimeScore < MinBrushingScore)
        {
            mBrushingTimeScore = MinBrushingScore;
        }


        // Each of the three sub-scores lies in [0.1, 1], so a stage scores from floor(10 * 0.3) =
        // 3 to floor(10 * 3) = 30, matching STAGE_MAX_SCORE. Example: speed 150, wide 70, time 30
        // give 0.6, 0.8 and 0.4, so floor(10 * 1.8) = 18.
        int stageScore = Mathf.FloorToInt(StageScoreUnit * (mBrushingSpeedScore+mBrushingWideScore+ mBrushingTimeScore));

        // Calling this again for the same stage replaces that stage's earlier score.
        StageScores[stage] = stageScore;
        return stageScore;

    }

    public bool isPassed(float score)
    {

        // A stage passes only when its score is strictly greater than PassScore.
        return score > PassScore;
    }


    public int[] GetScoreResult()

    {
        // Returns the array itself, so changes made by a caller show up in later scoring and in
        // getBeanCount.
        return StageScores;

    }

    public int getBrushedStageScore(int stage)
    {
        return StageScores[stage];
    }

    /// <summary>
    /// Each stage score becomes a percentage of 30 (18 becomes 60), and these are averaged over all
    /// stages. The average is then checked against Best_Limit first (30 beans), then Good_Limit (20
    /// beans), both strictly.
    /// </summary>
    public int getBeanCount()
    {
        float score = 0;
        for (int i = 0; i < Global.StageCount; i++)
        {
            score += StageScores[i] * 100 / STAGE_MAX_SCORE;

        }
        // If Global.StageCount were zero, 0 / 0 gives NaN, both comparisons fail, and the method
        // returns 0.
        score/= Global.StageCount;
        if(score > Global.Best_Limit)
        {

            return 30;
        }else if(score > Global.Good_Limit)
        {

            return 20;
        }
        return 0;

    }
}
