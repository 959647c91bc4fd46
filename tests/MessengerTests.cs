using System.Collections.Generic;
using UnityEngine;
using Xunit;

// The rules every job rests on: a broadcast reaches the listeners of its name only, removed
// listeners hear nothing (and a broadcast nobody listens to any more does nothing), and a listener
// removed during a broadcast does not break it.
public class MessengerTests
{
	[Fact]
	public void BroadcastReachesOnlyListenersOfItsName()
	{
		var heard = new List<string>();
		Callback<string> onA = s => heard.Add("A:" + s);
		Callback<string> onB = s => heard.Add("B:" + s);
		Callback<string, int> onC = (s, n) => heard.Add("C:" + s + n);
		Messenger<string>.AddListener("Test.A", onA);
		Messenger<string>.AddListener("Test.B", onB);
		Messenger<string, int>.AddListener("Test.C", onC);

		Messenger<string>.Broadcast("Test.A", "x");
		Messenger<string, int>.Broadcast("Test.C", "y", 2);

		Assert.Equal(new[] { "A:x", "C:y2" }, heard);
		Messenger<string>.RemoveListener("Test.A", onA);
		Messenger<string>.RemoveListener("Test.B", onB);
		Messenger<string, int>.RemoveListener("Test.C", onC);
	}

	[Fact]
	public void RemovedListenerHearsNothing()
	{
		int first = 0, second = 0;
		Callback onFirst = () => first++;
		Callback onSecond = () => second++;
		Messenger.AddListener("Test.Remove", onFirst);
		Messenger.AddListener("Test.Remove", onSecond);

		Messenger.RemoveListener("Test.Remove", onFirst);
		Messenger.Broadcast("Test.Remove");
		Messenger.RemoveListener("Test.Remove", onSecond);
		Messenger.Broadcast("Test.Remove");

		Assert.Equal(0, first);
		Assert.Equal(1, second);
	}

	[Fact]
	public void ListenerRemovedDuringBroadcastDoesNotBreakIt()
	{
		var heard = new List<string>();
		Callback<GameObject> onLater = go => heard.Add("later");
		Callback<GameObject> onLast = go => heard.Add("last");
		// Like a handler that deactivates an object whose OnDisable removes its listener.
		Callback<GameObject> onFirst = go => { heard.Add("first"); Messenger<GameObject>.RemoveListener("Test.During", onLater); };
		Messenger<GameObject>.AddListener("Test.During", onFirst);
		Messenger<GameObject>.AddListener("Test.During", onLater);
		Messenger<GameObject>.AddListener("Test.During", onLast);

		Messenger<GameObject>.Broadcast("Test.During", null);

		Assert.Equal(new[] { "first", "last" }, heard);
		Messenger<GameObject>.RemoveListener("Test.During", onFirst);
		Messenger<GameObject>.RemoveListener("Test.During", onLast);
	}
}
