using UnityEngine;
//skottets poäng
using UnityEngine.SceneManagement;
using UnityEngine.UI;
public class BlueBlast : MonoBehaviour
{
    public float speed = 10f;
    Text score;
    GameObject[] enemys;
    void Awake(){
        // The scene needs an object named Score with a Text component, or this throws before any
        // hit.
        score = GameObject.Find("Score").GetComponent<Text>();
    }
    // Update is called once per frame
    void Update()
    {
        //förflytta i den riktiningen
        this.transform.position += Vector3.up * speed * Time.deltaTime;

        //sätt som enemy
        enemys = GameObject.FindGameObjectsWithTag("enemy");
        // Every live shot checks this each frame; when no object tagged enemy is left, the menu
        // loads.
        if(enemys == null || enemys.Length ==0){
            
            SceneManager.LoadScene("Meny");
        }

    }
    void OnBecameInvisible(){
        this.enabled = false;
        Destroy(this.gameObject);  
    }
    void OnCollisionEnter2D(Collision2D col){
        //om skotet träffar en enemy ska enemy bli borttagen. samt poäng
        if(col.gameObject.name !="Xwing_0" && col.gameObject.name != "blue_blast(Clone)" && col.gameObject.tag =="enemy"){
                // int.Parse throws unless the Score label holds an integer, for example "0"
                // becomes "1".
                score.text = (int.Parse(score.text) + 1).ToString();
                Destroy(col.gameObject);
        }else if(col.gameObject.name =="db(Clone)"){
            Destroy(this.gameObject);
        }
    }
}
