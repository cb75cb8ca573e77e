/*
 * Once at start, this writes one saved statistic, chosen by whichOne, into the TypogenicText on
 * the same object and then removes itself. Values 1 to 11 each map to one PlayerPrefs integer, 12
 * shows the total of the three medal counts, and any other value leaves the text unchanged.
 */
using UnityEngine;

public class Stats : MonoBehaviour
{
    public int whichOne;

    public TypogenicText component;
    // Use this for initialization
    void Start ()
    {
        // The component must be on the same object; otherwise the assignments below fail.
        component = GetComponent<TypogenicText>();

        if(whichOne == 1)
            component.Text = PlayerPrefs.GetInt("bronzeMedal").ToString();

        if (whichOne == 2)
            component.Text = PlayerPrefs.GetInt("silverMedal").ToString();

        if (whichOne == 3)
            component.Text = PlayerPrefs.GetInt("goldMedal").ToString();

        if (whichOne == 4)
            component.Text = PlayerPrefs.GetInt("foodDeath").ToString();

        if (whichOne == 5)
            component.Text = PlayerPrefs.GetInt("rockDeath").ToString();

        if (whichOne == 6)
            component.Text = PlayerPrefs.GetInt("lavaDeath").ToString();

        if (whichOne == 7)
            component.Text = PlayerPrefs.GetInt("pipeDeath").ToString();

        if (whichOne == 8)
            component.Text = PlayerPrefs.GetInt("totalCoins").ToString();

        if (whichOne == 9)
            component.Text = PlayerPrefs.GetInt("totalCakes").ToString();

        if (whichOne == 10)
            component.Text = PlayerPrefs.GetInt("totalbrokenCubes").ToString();

        if (whichOne == 11)
            component.Text = PlayerPrefs.GetInt("totalDepth").ToString();

        if (whichOne == 12)
        {
            // For example, 2 gold, 3 silver and 5 bronze show "10".
            component.Text = (PlayerPrefs.GetInt("goldMedal") + PlayerPrefs.GetInt("silverMedal") + PlayerPrefs.GetInt("bronzeMedal")).ToString();
        }
        // Only this script is destroyed, so the text keeps the value written above.
        Destroy(this);
    }
}
