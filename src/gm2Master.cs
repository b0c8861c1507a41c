/*
 * Three seconds after Start, Invoke calls nextLVL, which loads scene 3.
 */
using UnityEngine;

public class gm2Master : MonoBehaviour {

void Start(){

Invoke("nextLVL", 3);

}

void nextLVL(){
Application.LoadLevel(3);
}

}
