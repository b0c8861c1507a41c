/*
 * Waits four seconds after Start, then loads scene 1.
 */
using UnityEngine;

public class GameMasterLogo : MonoBehaviour {

void Start(){

Invoke("nextLVL", 4);

}

void nextLVL(){
Application.LoadLevel(1);
}

}
