using System.Numerics;
using Xunit;

public class TapTests
{
	[Fact]
	public void TapLowersTheEnemysHpByTheTapDamage()
	{
		using var game = new Game();
		var enemy = Game.Field<Enemy>(Game.Find<BattleManager>(), "enemy");
		var before = enemy.hp;
		game.Tap("Untagged/TapAttackErea");
		Assert.Equal(before - new BigInteger(10), enemy.hp);
	}
}
