/*
 * Handles contacts on a platform: balls and the bean touching platform types 6 or 10 get its
 * motion in platformEff, and other bodies with a steep downward contact normal set the parent
 * PlatformControl's collided flag and time, which OnCollisionExit clears. Start replaces
 * platformParent with the transform's parent.
 */
using UnityEngine;

[System.Serializable]
public class PlatformCollide : MonoBehaviour {
public GameObject platformParent;

public GameObject footCollide;

public GameObject godHand;

public GameObject bean;

public GameObject[] ball;

public GameObject player;

// Use this for initialization
public virtual void Start (){
	platformParent = transform.parent.gameObject;
}

// Update is called once per frame
public virtual void Update (){
}

/// <summary>
/// ballHit marks a hit from one of the balls.
/// </summary>
public virtual void  OnCollisionEnter ( Collision   collision  ){
bool ballHit = false;
for(int i = 0; i < ball.Length; i++){
if(collision.gameObject == ball[i]){
// Type 6 passes moveDis and type 10 the negated _speed; other types leave platformEff as it was.
if(((PlatformControl)platformParent.GetComponent(typeof(PlatformControl))).platformType == 6){
((BoatBall)ball[i].GetComponent(typeof(BoatBall))).platformEff = ((PlatformControl)platformParent.GetComponent(typeof(PlatformControl))).moveDis;
}
if(((PlatformControl)platformParent.GetComponent(typeof(PlatformControl))).platformType == 10){
((BoatBall)ball[i].GetComponent(typeof(BoatBall))).platformEff = -1 * ((PlatformControl)platformParent.GetComponent(typeof(PlatformControl)))._speed;
}
ballHit = true;
}
}
if(collision.gameObject == bean){
if(((PlatformControl)platformParent.GetComponent(typeof(PlatformControl))).platformType == 6){
((Bean)bean.GetComponent(typeof(Bean))).platformEff = ((PlatformControl)platformParent.GetComponent(typeof(PlatformControl))).moveDis;
}
if(((PlatformControl)platformParent.GetComponent(typeof(PlatformControl))).platformType == 10){
((Bean)bean.GetComponent(typeof(Bean))).platformEff = -1 * ((PlatformControl)platformParent.GetComponent(typeof(PlatformControl)))._speed;
}
}
foreach (var contact in collision.contacts)
{
// Only a contact normal with y at or below -0.9 counts, and godHand, the bean and the balls never
// set the flag here.
if(contact.normal.y <= -0.9f){
if(collision.gameObject != godHand && collision.gameObject != bean && ballHit == false){
((PlatformControl)platformParent.GetComponent(typeof(PlatformControl))).collided = true;
((PlatformControl)platformParent.GetComponent(typeof(PlatformControl))).collideTimeDelay = Time.time;
}
}
}
// Type 4 sets collided on any collision, whatever the contact or object, but without a new
// collideTimeDelay.
if(((PlatformControl)platformParent.GetComponent(typeof(PlatformControl))).platformType == 4){
((PlatformControl)platformParent.GetComponent(typeof(PlatformControl))).collided = true;
}
}

public virtual void  OnCollisionExit ( Collision   collision  ){
bool ballHit = false;
for(int i = 0; i < ball.Length; i++){
if(collision.gameObject == ball[i]){
ballHit = true;
}
}
// Clears collided when any object other than godHand, the bean or a ball leaves, with no check of
// normals or platform type.
if(collision.gameObject != godHand && collision.gameObject != bean && ballHit == false){
((PlatformControl)platformParent.GetComponent(typeof(PlatformControl))).collided = false;
}
}
}
