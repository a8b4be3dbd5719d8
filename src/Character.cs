using UnityEngine;

[System.Serializable]
public class Character : MonoBehaviour {
	
	// 캐릭터의 곧은 자세 시간, 조건문  제어 관련 함수
	float idleTimer;
	/// <summary>
	/// Only selects which head turn plays; rolled fresh each time the timer fires.
	/// </summary>
	int idleCounter;
	float idleRandomTimer;
	
	public Transform Head;	//Head 관절
	
	public virtual void Awake(){
	}
	public virtual void Start () {
		Time.timeScale = 1;	
		
		idleTimer = 0;
		idleCounter = 0;
		idleRandomTimer = Random.Range(3f,6f);
		
		//각각의 클립의 layer를 준다.
		//숫자가 높을수록 우선권을 갖게 된다.
		animation["idle"].layer = -1;
		animation["head_L"].layer = 10;
		animation["head_R"].layer = 10;
		
		animation["head_L"].AddMixingTransform(Head,true);		//head_A.ani의 관절은 Head 관절
		animation["head_R"].AddMixingTransform(Head,true);		//head_A.ani의 관절은 Head 관절
		animation["jump"].wrapMode = WrapMode.Once;
		
		reset();	//애니메이션 초기화
		
	}
	
	// Update is called once per frame
	public virtual void Update () {
		// Called every frame so idle keeps looping under the head layer; head turns on layer 10
		// override it.
		animation.Play("idle");	

	//idle상태(아무 제스쳐도 취하지 않는상태)일 때 조건문 제어
		if(animation.IsPlaying("idle")
			&& !animation.IsPlaying("head_L")
			&& !animation.IsPlaying("head_R"))
		{
			//idle상태(아무 제스쳐도 취하지 않는상태)가 지속적으로 유지될 경우 애니메이션을 Play한다. 	
			idleTimer += Time.deltaTime;
			//두가지 애니메이션을 플레이한 후에는 idleTimer를 초기화한다.
			if(idleTimer >= idleRandomTimer)
			{
				// Range upper bound is exclusive for ints, so only 0 or 1 comes out.
				idleCounter = Random.Range(0,2);	//두가지 애니메이션 중 하나를 플레이할 때의 랜덤조건문 ( 0 또는 1 )
				switch(idleCounter){
				case 0:
					animation.Play("head_L",AnimationPlayMode.Mix);
					break;
				case 1:
					animation.Play("head_R",AnimationPlayMode.Mix);
					break;
				}
				// Timer restarts only after a turn fires, and a new 3 to 6 second wait is drawn.
				idleTimer = 0;
				idleRandomTimer = Random.Range(3f,6f);
			}
		}
	}
		
	public virtual void reset(){		//애니메이션을 초기화하는 함수	
	}
	
}
