using UnityEngine;
//Scenen och exit key
using UnityEngine.SceneManagement;
public class Meny : MonoBehaviour {
    //byter scen
   public void NewGame(){
       // The scene names must match scenes added to the build.
       SceneManager.LoadScene("Level");
   } 
   //avslutar spel
    public void Exit(){
        // This has no effect in the editor.
        Application.Quit();
    }
}
