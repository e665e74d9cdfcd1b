/*
 * Spawns rows of m_coin one unit apart in x from this object's position, either on a straight line
 * a*x+b or on an arch a*x²+b, where x is the coin's offset. Start spawns whichever forms the
 * linear and rainbow flags select; Update then picks one form at random every three seconds.
 */
using UnityEngine;

public class InstantiateCoinsForm : MonoBehaviour
{
    [SerializeField] GameObject m_coin;
    [SerializeField] private int m_maxCoins;
    [SerializeField] private float a, b;
    [SerializeField] private bool rainbow, linear;

    [SerializeField] private float m_coolDown = 3;

    void Start()
    {
        if (linear)
        {
            LinearForm();
        }
        if (rainbow)
        {
            RainbowForm();
        }
        SetTimer();
    }

    /// <summary>
    /// With a = -0.2 and b = 3, offsets -2 to 2 give heights 2.2, 2.8, 3, 2.8, 2.2.
    /// </summary>
    private float RainbowFunc(float x, float a = -0.2f, float b = 3) 
    {
        return (a * Mathf.Pow(x , 2)) + b; 
    }



    private void RainbowForm() 
    {
        float x = gameObject.transform.position.x;
        int first, second;
        // Offsets are centred on zero: 5 coins give -2 to 2, while 4 coins give -2 to 1, so even
        // counts sit one unit left.
        if (m_maxCoins % 2 == 1)
        {
            first = (-m_maxCoins/2);
            second = (m_maxCoins/2)+1;
        }
        else
        {
            first = (-m_maxCoins / 2);
            second = (m_maxCoins / 2);
        }

        for (int i = first; i < second; i++)
        {
            Instantiate(m_coin, new Vector3(x + i, RainbowFunc(i, a, b), 0), Quaternion.identity);
        }
    }

    private float LinearFunc(float x, float a = 1, float b = 0) 
    {
        return (a * x) + b;
    }

    private void LinearForm() 
    {
        float x = gameObject.transform.position.x;

        for (int i = 0; i < m_maxCoins; i++)
        {
            Instantiate(m_coin, new Vector3(x+i, LinearFunc(i, a, b), 0), Quaternion.identity);
        }
    }

    /// <summary>
    /// The clamp pins the cooldown at exactly zero, which the equality check in Update needs in
    /// order to fire.
    /// </summary>
    private void SetTimer() 
    {
        m_coolDown -= Time.deltaTime;
        if (m_coolDown < 0)
        {
            m_coolDown = 0;
        }
    }

    private void Update()
    {
        if (m_coolDown > 0)
        {
            SetTimer();
        }
        else if (m_coolDown == 0)
        {
            // The reset always uses 3 seconds, whatever starting value the inspector sets.
            m_coolDown = 3;
            // The int overload excludes the max, so the choice is 0 or 1.
            switch (Random.Range(0, 2))
            {
                case 0:
                {
                        LinearForm();
                    }
                    break;

                case 1:
                {
                        RainbowForm();
                    }
                    break;
            }
        }
    }
}
