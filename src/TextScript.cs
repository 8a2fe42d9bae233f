/*
 * Moves this text upward at textspeed units per second and grows it one unit per second on each
 * axis, then destroys it after 1.5 seconds.
 */
using UnityEngine;

public class TextScript : MonoBehaviour
{
    public float timer;
    public float textspeed = 2.0f;
   
    void Start()
    {
        
    }

    void Update()
    {
        ScoretextDeviate();
    }

    void ScoretextDeviate()
    {
        
        timer += Time.deltaTime;

        transform.Translate(0, textspeed * Time.deltaTime, 0);
        transform.localScale += new Vector3(Time.deltaTime, Time.deltaTime, Time.deltaTime);

        if (timer > 1.5f)
        {
            Destroy(gameObject);
        }
        
    }
}
