using UnityEngine;
using System.Xml.XPath;



public class SwipeDetector : MonoBehaviour {
	
	private float startTime;
	private Vector2 startPos;
	private bool couldBeSwipe; 
	
	public float comfortZone = 70.0f;
	public float minSwipeDist = 14.0f;
	public float maxSwipeTime = 0.5f; 
	
	
	public enum SwipeDirection {
        None,
        Left,
        Right
    }

    // Store the last swipe. We can use this elsewhere.
    public SwipeDirection lastSwipe;

    // Save how long ago was the last swipe so we can time it out.
    public float lastSwipeTime = 0.0f;


	
	public TextMesh tekst;
	
	
	public GameObject HolderZaNivoi;

	public GameObject[] Nivoi = new GameObject[30];


	
	void Update()
	{
		
    	#if UNITY_ANDROID || UNITY_IOS
		if (Input.touchCount > 0)
	 	{
	  		Touch touch = Input.touches[0];
	  		switch (touch.phase)
	 		{
				case TouchPhase.Began:
			       // Reset the last swipe.
			        lastSwipe = SwipeDirection.None;
			        lastSwipeTime = 0.0f;
		
					couldBeSwipe = true;
					startPos = touch.position;
					startTime = Time.time;
					  
	  				break;
	  				
				case TouchPhase.Moved:
					if (Mathf.Abs(touch.position.y - startPos.y) > comfortZone)
					{
						Debug.Log("Not a swipe. Swipe strayed " + (int)(Mathf.Abs(touch.position.y - startPos.y)) + "px which is " + (int)((Mathf.Abs(touch.position.y - startPos.y)) - comfortZone) + "px outside the comfort zone.");
						couldBeSwipe = false;
					}
					break;
					
				case TouchPhase.Ended:
					if (couldBeSwipe)
					{
						float swipeTime = Time.time - startTime;
						float swipeDist = (new Vector3(touch.position.x, 0, 0) - new Vector3(startPos.x, 0, 0)).magnitude;
						
						
		       			// If the swipe was completed in less time than we
						// decided then it was a swipe
						if ((swipeTime < maxSwipeTime) && (swipeDist > minSwipeDist))
						{
							
							float swipeDirection = Mathf.Sign(touch.position.x - startPos.x);
							
							if (swipeDirection > 0)
							{
								 // Record the last swipe.
					            lastSwipe = SwipeDirection.Right;
								if(HolderZaNivoi.transform.position.x < -39.5){
									PomeriLevo1();
								}
								else{
									if(HolderZaNivoi.transform.position.x < -19.5)
									{
										PomeriLevo();
									}
									
								}
								
							}
							else if (swipeDirection < 0)
							{
								// Record the last swipe.
					            lastSwipe = SwipeDirection.Left;

									if(HolderZaNivoi.transform.position.x > -0.5){
									PomeriDesno();
								}
								else{
									if(HolderZaNivoi.transform.position.x > -20.5){
										PomeriDesno1();
									}
								}
								
							}
							
							 lastSwipeTime = Time.time;
							
							Debug.Log("Found a swipe!  Direction: " + lastSwipe);
							tekst.text = "S W I P E : "+lastSwipe.ToString();

						
							
							
						}
					}
				
					break;	  				
  				
			}
		}
		#endif
		
		
		//za PC 
		
	if (Input.GetMouseButtonDown(0))
		{
	
		RaycastHit HitInfo;
		Ray MyRay = Camera.main.ScreenPointToRay(Input.mousePosition);

		if(Physics.Raycast(MyRay, out HitInfo))

		{
		
			int i;
			for (i = 0; i < 30; i++){
					
					if(HitInfo.transform == Nivoi[i].transform){

					tekst.text = " MB DOWN "+i+" && !couldbeswipe";
						
					}
				
			}
			
		}
		
		}

    }
	
	void PomeriDesno()
	{
		HolderZaNivoi.transform.position = new Vector3(-20f, 0f, 0f);
	}
	
	void PomeriDesno1()
	{
		HolderZaNivoi.transform.position = new Vector3(-40f, 0f, 0f);
	}
	
	void PomeriLevo()
	{
		HolderZaNivoi.transform.position = new Vector3(0f, 0f, 0f);
	}
	
	void PomeriLevo1()
	{
		HolderZaNivoi.transform.position = new Vector3(-20f, 0f, 0f);
	}
}
