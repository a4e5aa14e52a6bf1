using UnityEngine;
using Xunit;

public class FlagManagerTests
{
	[Fact]
	public void FlagsSurviveARestart()
	{
		using (var world = new World())
		{
			Sim.Reset();
			var flags = new GameObject("FlagManager").AddComponent<FlagManager>();
			flags.loadGimmickFlag();
			flags.loadHintFlag();
			flags.saveGimmickFlag(24, 1);
			flags.saveHintFlag(3, 1);

			Sim.Reset();
			var again = new GameObject("FlagManager").AddComponent<FlagManager>();
			again.loadGimmickFlag();
			again.loadHintFlag();
			Assert.Equal(1, again.gimmickFlagNo[24]);
			Assert.Equal(1, again.hintFlagNo[3]);
			Assert.Equal(0, again.gimmickFlagNo[23]);
		}
	}
}
