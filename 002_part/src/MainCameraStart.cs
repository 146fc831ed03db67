using UnityEngine;


//在游戏开始时摄像头的设置，此脚本是游戏开始时创建的主管脚本
public class MainCameraStart : MonoBehaviour {

	public	Animator	fadeOut;	//动画状态主管脚本
	
	void	Start () {
		// Repeats the same aspect and orientation setup as MainCamera for the start scene.
		Camera.mainCamera.aspect = 1.78f;	//保持 屏绑游戏 的Aspect Ratio（屏幕快宽比）全屏
		//Screen 类  、orientation 静态 and 屏幕方向 
		Screen.orientation = ScreenOrientation.LandscapeRight;	//向右摄像机支持左向右
		Screen.autorotateToLandscapeLeft = true;	//是否允许自动转动到左的风景
		Screen.autorotateToLandscapeRight = true;	//是否允许自动适应屏幕方向
		Screen.autorotateToPortrait = false;	//是否允许纵向自动转化
		Screen.autorotateToPortraitUpsideDown = false;	//是否允许纵向顶流转化
		Screen.sleepTimeout = -1;	//不会降到休眠的状态
	}

	//下一步抵达游戏
	public	void	Load () {
		audio.Play();	//播放点击按钮的声音
		fadeOut.Play("fade-out");	//自己动画播放黑背景效果
		//1秒后执行Load001方法
		Invoke("Load001",1.0f);
	}
	
	//碰撞黑背景效果0到1的变化
	void	Load001 () {
		//加载游戏
		fadeOut.Play("fade-out");	//自己动画播放黑背景效果
		Application.LoadLevel("Drama");	//加载菜单界面
	}
}
