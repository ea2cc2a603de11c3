/*
 * Tests two components in isolation, with no level loaded: ButtonRotation's swing range and Drag's
 * movement and events.
 */
using System;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class ToolTests
{
	[Fact]
	public void ButtonRotationRocksBetweenMinusAndPlusTwentyDegrees()
	{
		GameObject button = new GameObject("RockingButton");
		button.AddComponent<ButtonRotation>();
		float lowest = 0f, highest = 0f;
		// Sixty frames are enough for the swing to reach both ends, judged by the extremes
		// asserted below.
		for (int frame = 0; frame < 60; frame++)
		{
			Engine.Frame();
			lowest = Math.Min(lowest, button.transform.eulerAngles.z);
			highest = Math.Max(highest, button.transform.eulerAngles.z);
		}
		Assert.Equal(-20f, lowest, 2);
		Assert.Equal(20f, highest, 2);
		float before = button.transform.eulerAngles.z;
		// A change after 0.2 s shows the rocking continues past the first 60 frames.
		Host.Wait(0.2f);
		Assert.NotEqual(before, button.transform.eulerAngles.z);
	}

	[Fact]
	public void DragMovesTheObjectWithTheMouseAndRaisesItsEvents()
	{
		GameObject box = new GameObject("Box");
		box.transform.position = new Vector3(1f, 1f, 0f);
		Drag drag = box.AddComponent<Drag>();
		string raised = "";
		drag.ActionDownEvent += () => raised += "down ";
		drag.ActionMoveEvent += () => raised += "move ";
		drag.ActionUpEvent += () => raised += "up";

		// The press lands 0.5, 0.25 from the box. That offset is kept while dragging, so the mouse
		// at (3, -2) puts the box at (2.5, -2.25).
		Input.mousePosition = new Vector3(1.5f, 1.25f, 0f);
		box.SendMessage("OnMouseDown");
		Input.mousePosition = new Vector3(3f, -2f, 0f);
		box.SendMessage("OnMouseDrag");
		Engine.Frame();
		box.SendMessage("OnMouseUp");

		Assert.Equal(2.5f, box.transform.position.x, 4);
		Assert.Equal(-2.25f, box.transform.position.y, 4);
		Assert.Equal("down move up", raised);
		// A BoxCollider appears although the test never adds one.
		Assert.NotNull(box.GetComponent<BoxCollider>());
	}
}
