/*
 * Player ship control: each frame it reads the arrow keys to move within fixed x and y bounds,
 * fires one blue shot per Space press, and loads the menu scene while Escape is held. Awake caches
 * the Rigidbody2D and Animator before Start uses them, and any collision except with the ship's
 * own shot clones sets the die flag and plays the explosion.
 */
using UnityEngine;
//menyns exit key
using UnityEngine.SceneManagement;

public class Spaceship : MonoBehaviour {
    public float speed = 4f;
    private Rigidbody2D rb;
    public GameObject blueblast;
    
    private Animator anim;
    int time = 0;
    //nödvändiga komponenter
    void Awake()
    {
        rb = GetComponent<Rigidbody2D>();
        anim = GetComponent<Animator>();
    }
    //inte death animationen
    void Start(){
        // Start runs after Awake, so anim is already set; this clears the die flag on each scene
        // load.
        anim.SetBool("die", false);
       
    }
   
    // Update är kalled på varje frame
    void Update()
    {
        
        //exit key meny
         if(Input.GetKey(KeyCode.Escape)){
            
             SceneManager.LoadScene("Meny");
             
         }
         //rotation med vinkel
        if(Input.GetKey(KeyCode.LeftArrow)){
            // The bound is checked before moving, so the ship can pass it by one step. For
            // example, speed 4 over a 0.02 s frame moves 0.08.
            if(this.transform.localPosition.x > -7f)
        {
            this.transform.position += Vector3.left * speed * Time.deltaTime;
            anim.Play("rotation");
        }
            
        }
        if(Input.GetKey(KeyCode.RightArrow)){
            if(this.transform.localPosition.x < 5.5)
        {
            this.transform.position += Vector3.right * speed * Time.deltaTime;
            anim.Play("rotation");
        }
        }

        if(Input.GetKey(KeyCode.UpArrow)){
            if(this.transform.localPosition.y < 6f)
        {
            this.transform.position += Vector3.up * speed * Time.deltaTime;
        }
        }
        if(Input.GetKey(KeyCode.DownArrow)){
            if(this.transform.localPosition.y > -4f)
        {
            this.transform.position += Vector3.down * speed * Time.deltaTime;
        }
        }

        //spawna skottet med quaternion, som är objekten i Unity
        if(Input.GetKeyDown(KeyCode.Space))
        {       
        // GetKeyDown is true only on the frame the key goes down, so holding Space fires a single
        // shot.
        Instantiate(blueblast, transform.position, Quaternion.identity);
        }
    }
    void OnCollisionEnter2D(Collision2D col){
       
        //om kollidera med någon så ska animationerna  starta
       if(col.gameObject.name !="blue_blast(Clone)") {
        // Shots are spawned at the ship's position, so they are skipped by their clone name.
        anim.SetBool("die", true);
        anim.Play("explosion");
       }
        
    }
}
