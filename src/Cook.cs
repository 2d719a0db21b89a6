/// <summary>
/// 料理のデータ
/// </summary>
public class Cook {
	public int id;
	public CookingEffectType cookingEffect;
	public string name;
	public string name_en;
	public int level;
	public int effectValueSource;
	public int effectValue;
	public string descriptionJp;
	public string descriptionEn;
	/// <summary>
	/// Both arrays start with three zero entries in every new Cook.
	/// </summary>
	public int[] useMaterialId = new int[3];
	public int[] useMaterialVaule = new int[3];
	public int cookingTime;
	public int cookingTimeMax;
}
