using UnityEngine;

public class EnemyShoot : MonoBehaviour
{
    public GameObject redblast;
    int time = 0;
    // Update is called once per frame
    void Update()
    {   
        // This counts frames, not seconds, so one shot comes every 101 frames.
        time++;
        // hur ofta skotten ska skjutas
        if(time>100){
            time = 0;
            //skapa skotten tillsamans med dess position och quaternion. Quaternion anledning det är ett objektet
            Instantiate(redblast, transform.position, Quaternion.identity);
        }
        
    }
}
