/*
 * Checks three pieces of game code directly, with no scene loaded: a JSON encode and decode round
 * trip, the checkpoint reward sum and the shuffled number supply. Inputs are built by hand, and
 * checkpoints get their private fields written by name through Host.SetField.
 */
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using CJSON;
using UnityEngine;
using Xunit;

/// <summary>Calls.</summary>
public class CallTests
{
    [Fact]
    public void JsonEncodesMapsListsStringsNumbersAndBoolsAndDecodesThem()
    {
        var map = new Dictionary<string, object> { ["list"] = new ArrayList { 1, "two" }, ["name"] = "cube \"3D\"", ["n"] = 2.5, ["ok"] = true };
        string text = JSONObjectExt.encode(map);
        // Keys keep insertion order, and the quotes inside the name come out escaped as
        // backslash-quote.
        Assert.Equal("{\"list\":[1,\"two\"],\"name\":\"cube \\\"3D\\\"\",\"n\":2.5,\"ok\":true}", text);
        JSONObject decoded = JSONObjectExt.decode(text);
        Assert.Equal(JSONObject.Type.OBJECT, decoded.type);
        Assert.Equal(new[] { "list", "name", "n", "ok" }, decoded.keys);
        Assert.Equal(new[] { JSONObject.Type.ARRAY, JSONObject.Type.STRING, JSONObject.Type.NUMBER, JSONObject.Type.BOOL }, decoded.list.Select(o => o.type));
        Assert.Equal("cube \"3D\"", decoded.list[1].str);
        // Printing the decoded tree must give back the exact encoded text.
        Assert.Equal(text, decoded.print());
    }

    static CheckPoint Point(int survivalTime, int reward, bool rewarded)
    {
        var point = new CheckPoint();
        Host.SetField(point, "mSurvivalTime", survivalTime);
        Host.SetField(point, "mRewardValue", reward);
        Host.SetField(point, "mIsRewarded", rewarded);
        return point;
    }

    [Fact]
    public void GetRewardPaysUnrewardedCheckpointsWhoseSurvivalTimeIsReached()
    {
        CheckPointHandler handler = new GameObject("CheckPoints").AddComponent<CheckPointHandler>();
        // Worked through: at 9 nothing is reached, so 0; at 12 the first pays 50; at 16 the second
        // is reached but already rewarded, and 50 again shows that paying does not mark the first
        // one rewarded; at 25 the third adds 5 for 55, while the fourth waits for 30.
        handler._CheckPoints = new List<CheckPoint> { Point(10, 50, false), Point(15, 30, true), Point(20, 5, false), Point(30, 70, false) };
        Assert.Equal(0, handler.GetReward(9));
        Assert.Equal(50, handler.GetReward(12));
        Assert.Equal(50, handler.GetReward(16));
        Assert.Equal(55, handler.GetReward(25));
    }

    [Fact]
    public void RandomNumbersAreOneToNShuffledThenZeroThenAgain()
    {
        StatusOfGame status = new GameObject("StatusOfGame").AddComponent<StatusOfGame>();
        status.SetRandomNumbers(6);
        int[] first = Enumerable.Range(0, 6).Select(_ => status.GetRandomNo()).ToArray();
        // Six draws are a permutation of 1 to 6, the seventh returns 0, and the next six repeat
        // the same order.
        Assert.Equal(Enumerable.Range(1, 6), first.OrderBy(n => n));
        Assert.Equal(0, status.GetRandomNo());
        Assert.Equal(first, Enumerable.Range(0, 6).Select(_ => status.GetRandomNo()));
    }
}
