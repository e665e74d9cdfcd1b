/*
 * Quits the application on Escape and keeps a coin tally shown in a UI Text, which Collectable
 * raises once per pickup.
 */
using UnityEngine;
using UnityEngine.UI;

public class UIController : MonoBehaviour
{
    [SerializeField] public Text m_coinsCounterText;
    private int m_coinsCounter;

    void Start()
    {

    }

    void Update()
    {
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            Application.Quit();
        }
    }

    public void UpdateCoinsCount()
    {
        m_coinsCounter++;
        // The tally starts at zero, so the first pickup shows 1.
        m_coinsCounterText.text = m_coinsCounter.ToString();
    }
}
