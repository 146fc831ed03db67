/*
 * Gives any GameObject pointer-down and pointer-up callbacks: Get returns its listener, adding one
 * when absent, and the EventTrigger overrides forward each event to onDown or onUp with that
 * GameObject.
 */
using UnityEngine;
using UnityEngine.EventSystems;


public class EventTriggerListener : EventTrigger {
    public VoidDelegate onDown;		//按下鼠标所唤出的事件
    public VoidDelegate onUp;		//抬起鼠标所唤出的事件
    
    public delegate void	VoidDelegate (GameObject go);

	//获取GameObject上的监听脚本，没有就挂载一个
	public	static EventTriggerListener Get (GameObject go) {
        // Reuses an existing component, so repeated Get calls on one object share the same
        // delegates; assigning with = replaces the earlier handler.
        EventTriggerListener listener = go.GetComponent<EventTriggerListener>();//通过GameObject 调出EventTriggerListener 脚本
        if (listener == null) listener = go.AddComponent<EventTriggerListener>();//如果没有挂载 就给他挂载EventTriggerListener
        return listener;
    }
    
    //按下的方法
    public	override void OnPointerDown (PointerEventData eventData) {
        if (onDown != null) onDown(gameObject);//如果在onDown盆子  传GameObject参数
    }
    
    //抬起方法
    public	override void OnPointerUp (PointerEventData eventData) {
        if (onUp != null) onUp(gameObject);//如果在onUp盆子  传GameObject参数
    }
}
