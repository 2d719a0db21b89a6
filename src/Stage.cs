/*
 * Plain data for one stage: names in two languages, length, a boss id, five enemy ids, BigInteger
 * strengths and a material id.
 */
using System.Numerics;


//ステージの設定

public class Stage {
	public int id;
	public string name;
	//多言語化
	public string name_en;
	public int length;
	public int encountBossId;
	public int[] encountEnemyId=new int[5];
	public BigInteger enemyStrength;
	public BigInteger bossStrength;
	public int materialId;
}
