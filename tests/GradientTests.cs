/*
 * Checks that Gradient colours a text's vertices by height, top white to bottom black, and changes
 * nothing once disabled.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class GradientTests
{
	// Job 28: the UI system hands the text's vertices to its active effect.
	[Fact]
	public void ColoursVerticesFromBottomToTop()
	{
		var title = new GameObject("title");
		title.AddComponent<Text>();
		Gradient gradient = title.AddComponent<Gradient>();
		var vertices = new List<UIVertex>();
		// Heights are out of order, so colours must follow y; y 5 is halfway, giving red 127.
		foreach (float y in new[] { 10f, 0f, 5f }) vertices.Add(new UIVertex { position = new Vector3(0, y, 0) });

		gradient.ModifyVertices(vertices);

		Assert.Equal(new Color32(255, 255, 255, 255), vertices[0].color);
		Assert.Equal(new Color32(0, 0, 0, 255), vertices[1].color);
		Assert.Equal(127, vertices[2].color.r);

		gradient.enabled = false;
		// A fresh vertex has all-zero colour, so any change would show the disabled effect still
		// ran.
		vertices[1] = new UIVertex { position = new Vector3(0, 0, 0) };
		gradient.ModifyVertices(vertices);
		Assert.Equal(new Color32(0, 0, 0, 0), vertices[1].color);
	}
}
