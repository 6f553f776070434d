/*
 * Base component that measures the seconds since the previous frame from Time.time and passes them
 * to the overridable UpdateDelta.
 */
using UnityEngine;

public class SYMEDOR_MonoBehavior : MonoBehaviour {

	private float m_TimeLapsed;
	private float m_LastTime;
	
	void Awake()
	{
		m_TimeLapsed = 0;
		m_LastTime = Time.time;
	}
	
	virtual public void UpdateDelta(float delta)
	{
		
	}
	
	void Update () {
		m_TimeLapsed = Time.time - m_LastTime;
		
		UpdateDelta( m_TimeLapsed );
		
		m_LastTime = Time.time;
	}
}
