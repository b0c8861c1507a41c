/*
 * Three seconds after Start, Invoke calls nextLVL, which loads scene 2.
 */
using UnityEngine;

public class gmMaster : MonoBehaviour {

void Start(){

Invoke("nextLVL", 3);

}

void nextLVL(){
Application.LoadLevel(2);
}

}
