/*
 * Three seconds after Start, Invoke calls nextLVL, which loads scene 5.
 */
using UnityEngine;

public class gm4Master : MonoBehaviour {

void Start(){

Invoke("nextLVL", 3);

}

void nextLVL(){
Application.LoadLevel(5);
}

}
