using UnityEngine;


 class JumpingScene : View {

     float Hvalue;
    private Rect m_rectPause = new Rect(0, 0, 85, 70);
    public OperateTiltArgs m_perateTiltArgs = new OperateTiltArgs();
	// Use this for initialization
	void Start () {
		
		Application.targetFrameRate = 60;
       
        InitPlanet();
	}
	
	// Update is called once per frame
	void Update () {
        // Press-down is ignored inside the 85x70 pixel area at the screen's bottom-left corner and
        // while Time.timeScale is 0. Press-up is always raised.
        if (Input.GetMouseButtonDown(0) && !m_rectPause.Contains(Input.mousePosition) && Time.timeScale != 0) {
            RaiseEvent(NotifyEventTypes.OperatePressDown.ToString(), null);
        }
        if ((Input.GetMouseButtonUp(0)))
        {
            RaiseEvent(NotifyEventTypes.OperatePressUp.ToString(), null);
        }
        // For example, x 0.3, y -0.5 and sensitivity 1 give (0.5+2)*0.3 = 0.75. The same args
        // object is reused every frame.
        m_perateTiltArgs.Value=(Mathf.Abs(Input.acceleration.y) + 2)*Input.acceleration.x*PlayerSetting.Sensitivity;
        RaiseEvent(NotifyEventTypes.OperateTilt.ToString(), m_perateTiltArgs);
        
	}
    public void InitPlanet() {
        PlaneMeldaraFactory.Instance.GetPlane();
        
    }
}
