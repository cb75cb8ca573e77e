/*
 * Sets "SpecialShare" to 1 in two cases: when no "Original Time" is stored, or when the
 * UnbiasedTime clock is more than three hours past the stored time.
 */
using UnityEngine;
using System;

public class TimeRewards : MonoBehaviour
{
    public System.DateTime originalTime;
    // Use this for initialization
    void Start ()
    {
        if (PlayerPrefs.GetString("Original Time") == string.Empty)
        {
            PlayerPrefs.SetInt("SpecialShare", 1);
        }
        else if (PlayerPrefs.GetInt("SpecialShare") == 0)
        {
            DateTime newTime = UnbiasedTime.Instance.Now();
            // The stored string is parsed as a 64-bit number and decoded with DateTime.FromBinary;
            // a non-numeric string makes Convert throw.
            long temp = Convert.ToInt64(PlayerPrefs.GetString("Original Time"));
            originalTime = DateTime.FromBinary(temp);

            // For example, a stored time of 10:00 passes at 13:01 but not at exactly 13:00.
            if (newTime > originalTime.AddHours(3))
                PlayerPrefs.SetInt("SpecialShare", 1);
        }
    }
}
