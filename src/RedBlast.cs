using UnityEngine;

public class RedBlast : MonoBehaviour {
    void OnBecameInvisible(){
        //förstörs när den blir osynlig
        this.enabled = false;
        
        Destroy(this.gameObject);  
    }
    void OnCollisionEnter2D(Collision2D col){
        //vid kollision med spelaren ska skottet förstöras
        if(col.gameObject.name == "Xwing_0"){
            // Only the shot is removed here; Spaceship starts the player's explosion.
            Destroy(this.gameObject);
        }
    }
}
