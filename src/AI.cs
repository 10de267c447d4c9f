using UnityEngine;

public class AI : MonoBehaviour {
    public float speed = 5f;

    /// <summary>
    /// Direction flag; it flips when x passes 5.5 or -7, so the enemy sweeps between those bounds.
    /// </summary>
    private bool movingLeft = false;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {//rör sig right och left
        if (!movingLeft)
        {
            if (this.transform.localPosition.x < 5.5)
            {
                this.transform.position += Vector3.right * speed * Time.deltaTime;

            }
            else
            {
                movingLeft = true;
            }
        }
        // This is not an else, so the frame that flips at 5.5 already starts moving left.
        if(movingLeft)
        {
            if(this.transform.localPosition.x > -7f)
            {
                this.transform.position += Vector3.left * speed * Time.deltaTime;
            }
            else
            {
                movingLeft = false;
            }
        }
    }
}
