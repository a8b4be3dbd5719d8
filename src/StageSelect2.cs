using UnityEngine;

[System.Serializable]

public class StageSelect2 : MonoBehaviour
{
    public GameObject sound;                    //버튼 사운드 Gameobject
    public GameObject tutorialG;                //튜토리얼 애니메이션
    public GameObject fileScript;
    public Camera cameraObj;                    //카메라
    public GameObject[] stage;                  //선택가능한 스테이지 목록
    public GameObject[] fallObj;                //추락한 스테이지를 나타내는 목록
    public int jbUnlockDis;                     //점프런 언락 거리
    public int PirateUnlockDis;                 //해적질 언락 거리

    public GameObject menuObj;                  //메인메뉴 버튼
    public GameObject stageRotG;                //스테이지
    public float rotSpeed;                      //회전속도
    public float downSpeed;                     //추락속도
    private Transform heldObject;               //클릭한 객체
    public GameObject yes;                      //yes 버튼 게임오브젝트
    public GameObject no;                       //no 버튼 게임오브젝트
    public GameObject warningWin;               //경고 윈도우 창
    public GameObject heaveDisNumberG;          //거품 로켓 시즌1 거리 numbering
    public GameObject[] heaveDisNumber;         //거품 로켓 시즌1 거리 numbering
    public GameObject jbDisNumberG;             //점프런 거리 넘버링
    public GameObject[] jbDisNumber;            //점프런 거리 넘버링
    public GameObject pirateDisNumberG;         //해적질 거리 넘버링
    public GameObject[] pirateDisNumber;        //해적질 거리 넘버링
    public GameObject bestScoreJB;              //점프런 최고 거리 표시 'Best Score'
    public GameObject bestScorePirate;          //해적질 최고 거리 표시 'Best Score'
    public GameObject jbConditionObj;           //점프런 잠김 표시 화면
    public GameObject pirateConditionObj;       //해적질 잠김 표시 화면

    private float rotationAngle;
    private float rotOffset;
    public float radius;
    public float sens;
    private Vector3 limitPos;
    private Vector3 startPos;
    private bool jbUnlock;
    private bool pirateUnlock;
    private bool moved;
    public Vector2 scaleSize;
    public bool unlockAll;
    private Vector3 scaleTemp;
    private AudioSource btmPushed;
    private GameObject sceneStage;
    private bool showTutorial;
    

        
    // Use this for initialization
    public virtual void Start()
    {
        Component[] audioList = sound.GetComponents(typeof(AudioSource));
        btmPushed = (AudioSource)audioList[0];                  //버튼 사운드 첫번째 리스트 사용

        warningWin.active = false;                              //초기 경고창 설정 = 비활성화
        checkLock();                                            //잠금 상태 체크

        // These flags are cleared after checkLock has already used them. Their values only matter
        // during that call.
        jbUnlock = false;                                       //잠금 초기화
        pirateUnlock = false;

        tutorialG.active = false;                               //튜토리얼 비활성화

        // The selector tutorial shows unless the stored flag reads exactly 1. It also shows when
        // the file is missing.
        if (ReadWriteFile.checkFileExist("ThemeSelTutorialReaded"))     // 파일 체크
        {
            if (ReadWriteFile.readFileToInt("ThemeSelTutorialReaded") != 1)         //튜토리얼 읽음 여부 체크
                showTutorial = true;
            else
                showTutorial = false;      
        }
        else
            showTutorial = true;       
     }

    // Update is called once per frame
    public virtual void Update()
    {
        // Eases the stage group back to (0, 0, -0.5). The tutorial appears only once the y
        // position is within 0.05.
        if (!(Mathf.Abs(stageRotG.transform.localPosition.y) < 0.05f)) 
        {
            Vector3 localPosition = stageRotG.transform.localPosition;
            localPosition.y = Mathf.Lerp(localPosition.y, 0, Time.deltaTime * downSpeed);
            localPosition.x = Mathf.Lerp(localPosition.x, 0, Time.deltaTime * downSpeed);
            localPosition.z = Mathf.Lerp(localPosition.z, -0.5f, Time.deltaTime * downSpeed);
            stageRotG.transform.localPosition = localPosition;
           
        }
        else
        {
            if (showTutorial)
                tutorialG.active = true;
        }



        touchCheck();

        if (Input.GetKeyDown(KeyCode.Escape))
            warningWin.active = true;
    }

    //잠금 체크
    public virtual void checkLock()
    {
        int bestDis = ReadWriteFile.readFileToInt("Heave_Best_Distance");
        int jbBestDis = ReadWriteFile.readFileToInt("JB_Best_Distance");
        int pirateBestDis = ReadWriteFile.readFileToInt("Pirate_Best_Distance");

        // Both unlocks compare the Heave and JB bests only. The pirate best never unlocks
        // anything.
        if (bestDis >= jbUnlockDis || jbBestDis >= jbUnlockDis)    //거품로켓 or 점프런 이 잠금 조건(jbUnlockDis)을 통과했을 시
            jbUnlock = true;                                            //점프런 잠금해제

        if (bestDis >= PirateUnlockDis || jbBestDis >= PirateUnlockDis)    //거품로켓 or 점프런 이 잠금 해제조건(PirateUnlockDis)을 통과했을 시
            pirateUnlock = true;                                            //해적질 잠금해제

        if (unlockAll)                                                      //unlockAll -> 모두 잠금 해제
        {
            jbUnlock = true;
            pirateUnlock = true;
        }

        if (jbUnlock)                                                       //잠금해제 되었을 시 
        {
            // The unlocked state is recorded only as texture[1] on the stage. stageClick tests
            // this same texture to decide whether a stage can be entered.
            stage[1].renderer.material.mainTexture = stage[1].GetComponent<TextureSize>().texture[1];     //2번째텍스쳐로 변환
            numberDisplay(pirateBestDis,pirateDisNumber,pirateDisNumberG);                              //숫자 display
            jbConditionObj.active=false;                                                                //잠금 표시 비활성화
        }
        else                                                                //잠금 상태일 시
        {
            stage[1].renderer.material.mainTexture = stage[1].GetComponent<TextureSize>().texture[0];     //첫번째 텍스쳐 그대로 사용
            jbConditionObj.active=true;                                                                 //잠금 표시 활성화
        }

        if (pirateUnlock)                                                   //해적질 잠금해제
        {
            stage[2].renderer.material.mainTexture = stage[2].GetComponent<TextureSize>().texture[1];     //2번째텍스쳐로 변환
            numberDisplay(jbBestDis, jbDisNumber, jbDisNumberG);                                        //숫자 표시 display
            pirateConditionObj.active = false;                                                          //잠금 표시 비활성화
        }
        else                                                                //잠금 상태일 시
        {
            stage[2].renderer.material.mainTexture = stage[2].GetComponent<TextureSize>().texture[0];     //첫번째 텍스쳐 그대로 사용
            pirateConditionObj.active = true;                                                           //잠금 표시 활성화
        }

        // Best score and digits are shown exactly when the lock screen is hidden.
        bestScoreJB.active = !jbConditionObj.active;                        //Best score 표시 여부
        jbDisNumberG.active = !jbConditionObj.active;                       //숫자 표시 여부

        bestScorePirate.active = !pirateConditionObj.active;                //Best score 표시 여부
        pirateDisNumberG.active = !pirateConditionObj.active;               //숫자 표시 여부


        numberDisplay(bestDis, heaveDisNumber, heaveDisNumberG);


        numberDisplay(jbBestDis, jbDisNumber, jbDisNumberG);

 
        numberDisplay(pirateBestDis, pirateDisNumber, pirateDisNumberG);
    }

    //숫자 표시 함수
    public virtual void numberDisplay(int _num,GameObject[] obj,GameObject objG)
    {
        // Pads the number to one character per digit object. Index 0 is the ones digit, so 42 with
        // 4 slots becomes "0042", and numberArr becomes 2,4,0,0.
        string paddedNumber = _num.ToString().PadLeft(obj.Length, '0');        //숫자 -> 문자변환
        int[] numberArr = new int[obj.Length];

        for (var count = 0; count < obj.Length; count++)                    //버튼 갯수 만큼 실행
        {
            int.TryParse(string.Empty + paddedNumber[obj.Length - 1 - count], out numberArr[count]);
            if (count != 0)                                                 //count가 0 이 아니면
                obj[count].active = false;                                  //count번째는 숨겨라
        }

        // Shows every slot up to the highest nonzero digit, so there are no leading zeros. The
        // ones slot is never changed here, so 0 still shows one digit.
        for (var count = obj.Length - 1; count >= 1; count--)               //count얼마나 큰지 세기
        {
            if (numberArr[count] > 0)
            {
                for (var count2 = count; count2 >= 1; count2--)              //그 숫자 만큼 보여라
                    obj[count2].active = true;
                break;
            }
        }
        for (var count = 0; count < obj.Length; count++)                    //0부터 count 갯수만큼 나타낸다.
        {
            if (obj[count].active)
                obj[count].renderer.material.mainTexture = GetComponent<TextureSize>().texture[numberArr[count]];     //숫자 보여줄 때 그에 맡는 텍스쳐 매핑해줌
        }
    }

    //회전 매소드
    public virtual void rotationStage(float angle)
    {
        // Eases toward the snapped angle. The colliders are enabled only on stages in front of
        // limitPos, so only the facing stage takes clicks.
        stageRotG.transform.localRotation = Quaternion.Slerp(stageRotG.transform.localRotation, Quaternion.Euler(angle, 0, 0), Time.deltaTime * rotSpeed);     //회전각만큼 회전할 수 있도록 x축 회전

        for (var count = 0; count < stage.Length; count++)                      //스테이지 갯수 만큼 루프
        {
            if (limitPos.z + 0.1f > stage[count].transform.position.z)          //limitPos의 z 위치보다 앞에 있을 시
            {
                fallObj[count].active = true;

                stage[count].GetComponent<BoxCollider>().enabled = true;        //boxcollider 활성화

                // Starts the fall or back animation only when idle and not already at its end
                // pose. The end poses are x rotations of 0 and 270.
                if (!fallObj[count].animation.isPlaying)
                    if (fallObj[count].transform.localEulerAngles.x != 0)
                        fallObj[count].animation.CrossFade("Fall");
            }
            else
            {
                fallObj[count].active = false;

                stage[count].GetComponent<BoxCollider>().enabled = false;       //boxcollider 비활성화

                if (!fallObj[count].animation.isPlaying)
                    if (fallObj[count].transform.localEulerAngles.x != 270)
                        fallObj[count].animation.CrossFade("Back");
            }
        }
    }

    //버튼 매소드
    public virtual void btmAction(Transform _object)
    {
        GameObject getObj = _object.gameObject;

        if (getObj == yes)                                      //yes버튼을 눌렀을 시
            Application.Quit();                                 //어플리케이션 종료
        else if (getObj == no)                                  //no버튼을 눌렀을시
        {
            warningWin.active = false;                          //경고문 창 비활성화
            // Setting moved keeps the release that closed the dialog from also counting as a stage
            // click.
            moved = true;
        }
        else if (getObj == menuObj)                             //메뉴버튼을 눌렀을 시
        {
            sceneStage = GameObject.Find("sceneState");         //전체 씬에서 sceneState오브젝트 찾아옴.
             
            if (sceneStage != null )                            //메뉴버튼은 진행률counter를 초기화 시켜라.
                sceneStage.GetComponent<sceneState>().setLoadNum(0);
            
            Application.LoadLevel(3);                           //메인메뉴 호출.
        }
    }

    //튜토리얼 읽었나 체크(Boolean true / false)
    public virtual bool checkGoToTutorial(int _stage)        //int 0~ 3
    {
        UnityScript.Lang.Array tutoreadArr = ReadWriteFile.readFileArrary("TutorialReaded");

        if (tutoreadArr == null)                                //파일이 존재 하지 않을 시
            return true;                                     
        else 
        {
            if (object.Equals(tutoreadArr[_stage], "1"))      //파일의 _stage열이 읽었다는 일치 일때 false
                return false;                                 
            else                                               
                return true;                                  
        }
    }

     
    public virtual void stageClick()
    {
        // Any stage click marks the selector tutorial as read, even when the stage is locked.
        ReadWriteFile.writeFileInt(1,"ThemeSelTutorialReaded");      

        for (var count = 0; count < stage.Length; count++)       //stage 갯수 만큼 반복
        {
            if (stage[count] == heldObject.gameObject)          //어느 stage 를 클릭했는지 알아낸다. heldObject = 클릭객체
            {
                if (count != 0)                                 //스테이지가 0번이 아닐 시.
                {
                    // Stages after 0 open only when they show their unlocked texture. Stage 0 is
                    // always open.
                    if (stage[count].renderer.material.mainTexture == stage[count].GetComponent<TextureSize>().texture[1] )   //잠금해제된 스테이지일 시
                    //count 번째 stage의 텍스쳐가 count의  texture의 두번째 텍스쳐랑 일치하다면 
                    {
                        ReadWriteFile.writeFileInt(count, "Stage_Select");      //그 스테이지 번호 파일을 쓴다.
                        sceneStage = GameObject.Find("sceneState");

                        if (sceneStage != null)                                 //튜토리얼 갈 여부에 따른 loadNum 결정
                        {
                            // Load number 7 goes through the tutorial, and 2 goes straight to
                            // play. Level 3 is then loaded in both cases.
                            if (checkGoToTutorial(count))                       //튜토 읽어야 하는 case
                            {
                                sceneStage.GetComponent<sceneState>().setGotoPlay(true);
                                sceneStage.GetComponent<sceneState>().setLoadNum(7);
                            }
                            else                                                //튜토리얼을 이미 읽은 case
                            {
                                sceneStage.GetComponent<sceneState>().setGotoPlay(false);
                                sceneStage.GetComponent<sceneState>().setLoadNum(2);
                            }
                        }

                        Application.LoadLevel(3);                               //로딩 레벨 호출 
                    }
                }
                else                                                        //0번스테이지를 눌렀을 시.
                {
                    ReadWriteFile.writeFileInt(count, "Stage_Select");          //그 스테이지 번호 파일을 쓴다.
                    sceneStage = GameObject.Find("sceneState");

                    if (sceneStage != null)
                    {
                        if (checkGoToTutorial(count))
                        {
                            sceneStage.GetComponent<sceneState>().setGotoPlay(true);
                            sceneStage.GetComponent<sceneState>().setLoadNum(7);
                        }
                        else
                        {
                            sceneStage.GetComponent<sceneState>().setGotoPlay(false);
                            sceneStage.GetComponent<sceneState>().setLoadNum(2);
                        }
                    }

                    Application.LoadLevel(3);
                }
            }
                   
        }
    }

    //터치체크 메소드
    public virtual void touchCheck()
    {
        RaycastHit hit;     //구조체

        Ray ray = cameraObj.ScreenPointToRay(Input.mousePosition);      
        //카메라가 보여지는 범위를 스크린 픽셀을 통해 Ray를 배출

        if (Input.GetMouseButtonDown(0) && Input.touchCount == 0 && !heldObject)   //터치 갯수가 0개 이고 클릭을 누르고 heldObject가 null 일 때.
            if (Physics.Raycast(ray, out hit, Mathf.Infinity))                  //무한대 의 거리까지 레이 발사
            {
                btmPushed.Play();                                               //btmpushed obj(audiosource) 변수에 사운드 재생 (버튼 touch)
                heldObject = hit.transform;
                startPos = ray.origin;
                scaleTemp = heldObject.localScale;
            }

        // A touch uses the first finger only. startPos still takes the mouse ray origin.
        if (Input.touchCount > 0)                                                                   //터치 카운트가 0보다 클 때 (안해줄경우 모바일에서 오류 -> 2개이상의 레이를 발사하게됨 즉 선을 긋게됨)
        {
            Ray touchRay = cameraObj.ScreenPointToRay(Input.touches[0].position);
            if (!heldObject)                                                        //heldObject가 null 일 때
                if (Physics.Raycast(touchRay, out hit, Mathf.Infinity))             //무한대 의 거리까지 레이 발사
                {
                    btmPushed.Play();
                    heldObject = hit.transform;                                     //레이*무한대 에 걸린 오브젝트를 heldObject에 대임.
                    startPos = ray.origin;
                    scaleTemp = heldObject.localScale;
                }
        }

        if (heldObject)         //heldObject 에 닿았을 시
        {
            Vector3 localScale = heldObject.localScale;
            // The held object is enlarged by scaleSize. scaleTemp keeps the original size, which
            // is restored on release.
            localScale.x = scaleTemp.x * scaleSize.x;               //heldObject가 커진 상태가 되는거임. (오브젝트가 클릭)
            heldObject.localScale = localScale;
            localScale = heldObject.localScale;
            localScale.y = scaleTemp.y * scaleSize.y;               //누른상태로 계속유지.
            heldObject.localScale = localScale;

            if (heldObject.gameObject == menuObj || heldObject.gameObject == yes || heldObject.gameObject == no) //선택한 객체가 menuObj or yes or no 일 시
            {
                if (Input.touchCount > 0)                               //터치 입력일 때
                {
                    if (Input.GetTouch(0).phase == TouchPhase.Ended)        //터치가 끝났을 시(터칭이 손에서 땜)
                        btmAction(heldObject);                              //heldObject에 btmAction 메소드 발생
                }
                else if (Input.GetMouseButtonUp(0))                     //마우스에서 손땠을 때
                    btmAction(heldObject);                                  //heldObject에 btmAction 메소드 발생
            } 
            else if (Mathf.Abs(ray.origin.y - startPos.y) > sens)       //레이캐스팅 원점좌표랑.... 움직인거 sens(가도 민감도)크면 
            {

                // A drag along y becomes an angle. For example, with radius 1 and a drag of 0.1
                // the result is 10800×0.1/π ≈ 344 degrees. Dragging starts only after sens is
                // passed.
                rotationAngle = rotOffset + (10800 * (ray.origin.y - startPos.y) / (radius * 3.1415926f)); //움직인 거리 만큼 회전
                stageRotG.transform.localRotation = Quaternion.Euler(rotationAngle, 0, 0);                 //계산된 각으로 stage들을 회전
                moved = true;                                                                              //회전함.
                tutorialG.active = false;                                                                   //튜토리얼 비활성화
                showTutorial = false;                                                                       //튜토리얼 보여주기 비활성화
            }
            else if (!moved)                                                //스테이지가 움직이지 않았다면 클릭
            {
                if (Input.GetMouseButtonUp(0) && Input.touchCount == 0)     //마우스를 뗐고 터치횟수가 0번일 때
                    stageClick();                                           //스테이지 클릭조건 발동

                if (Input.touchCount > 0)                                   //터치횟수가 1이상일 때
                    if (Input.GetTouch(0).phase == TouchPhase.Ended)        //터치가 끝났을 시
                        stageClick();                                       //스테이지 클릭조건 발동
            }
        }

        if (Input.GetMouseButtonUp(0))                                      //마우스를 뗐을 때
        {
            // Wraps the angle into 0 to 360 before snapping.
            rotationAngle %= 360;                                           //rotation 값을 360으로 나눈 나머지로 만들어줌 -> broken parameter 예방

            if (rotationAngle < 0)                                              //rotationAngle(0보다 작을 시)
                rotationAngle += 360;                                           //+360(전각) 로 다시 되돌려준다. -(-90) 이런것을 방지하기 위함.

            moved = false;                                                          //초기값 설정

            if (heldObject != null)                                             //heldObject(선택된 객체)가 null 값이 아닐시
                 heldObject.localScale = scaleTemp;                                 // 선택객체 localscale은 선택 전 지정된 크기로 환원

             heldObject = null;                                                 //선택객체 초기화

            // Snaps to the nearest 120 degrees in the drag direction, giving one slot for each of
            // the three stages.
            if (ray.origin.y - startPos.y<0)                                //드래그 방향이 음수일 때
                rotationAngle = Mathf.FloorToInt(rotationAngle / 120) * 120;    //120도 단위로 내림
            else
                rotationAngle = Mathf.CeilToInt(rotationAngle / 120) * 120;     //120도 단위로 올림

        }


        // While nothing is held, the angle eases toward its target and becomes the base for the
        // next drag.
        if (heldObject == null)
        {
            rotationStage(rotationAngle);                       //계산된 각으로 stage들을 회전
            rotOffset = rotationAngle;                          //회전각 초기화
        }
    }      
}
