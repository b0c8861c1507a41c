/*
 * Four seconds after Start, Invoke calls nextLVL, which loads scene 4.
 */
using UnityEngine;

public class gm3Master : MonoBehaviour {

void Start(){

Invoke("nextLVL", 4);

}

void nextLVL(){
Application.LoadLevel(4);
}

}
