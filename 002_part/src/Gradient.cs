using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;

//Text UnityEngineUI脚本变色效果，文字从下到上渐变颜色
[AddComponentMenu("UI/Effects/Gradient")]	//在组件菜单UI/Effects下加入Gradient
public class Gradient : BaseVertexEffect {
	
	[SerializeField]	//公开此变量
	private	Color32	topColor = Color.white;		//状态颜色是白色
	[SerializeField]	//公开此变量
	private	Color32	bottomColor = Color.black;	//状态颜色是黑色
	
	//列出一变换的
	public override void ModifyVertices(List<UIVertex> vertexList) {
		//如果对象不可用则退出
		if (!IsActive()) {
			return;		//退出
		}
		
		int	count = vertexList.Count;	//列出一个int个数
		//如果有顶点
		if (count > 0) {
			//列出个数的变量
			float	bottomY;	//bottom 最下
			float	topY;		//上
			
			int	i;				//声明一次数给i枚举出来
			float	yPos;		//y的状态
			float	uiElementHeight;	//UI元素的高度
			
			UIVertex	uiVertex;		//声明一个UIVertex元素
			// Both bounds start from the first vertex, so the loop only has to check from index 1
			// on.
			bottomY = vertexList[0].position.y;	//底部y轴数值
			topY = vertexList[0].position.y;	//顶部y轴数值
			
			//对枚举游走
			for (i = 1; i < count; i++) {
				yPos = vertexList[i].position.y;
				if (yPos > topY) {
					topY = yPos;	//循环游走顶部y轴数值
				}
				else if (yPos < bottomY) {
					bottomY = yPos;	//循环游走底部y轴数值
				}
			}
			
			// If all vertices share one y, the height is taken as 1 so the lerp factor is 0, not 0/0.
			uiElementHeight = topY - bottomY;
			if (uiElementHeight == 0) {
				uiElementHeight = 1;
			}
			for (int j = 0; j < count; j++) {
				uiVertex = vertexList[j];
				// Factor 0 at the lowest vertex gives bottomColor and 1 at the highest gives
				// topColor; a vertex halfway up gets the midpoint colour.
				uiVertex.color = Color32.Lerp(bottomColor, topColor, (uiVertex.position.y - bottomY) / uiElementHeight);	//变色开始
				vertexList[j] = uiVertex;
			}
		}
	}
}
