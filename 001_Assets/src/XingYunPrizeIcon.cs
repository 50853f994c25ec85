/// <summary>
/// Holds one prize entry: qudaoId, a reward-kind flag, order, a SaveItemCount prize, desc and tips
/// texts, angle, gailv and an icon URL.
/// </summary>
public class XingYunPrizeIcon
{
	public int qudaoId;
	public int isShiWuJiangLi; //是否为实物奖励0否1是
    public int order;
	public SaveItemCount prize;
	public string desc;
	public string tips;
	public int angle; //角度比如10 20 30 40
	public int gailv;//概率比如千分之5 用5
	public string prizeIconUrl;

	public XingYunPrizeIcon()
	{
	}

	/// <summary>
	/// Parameter order differs from field order. desc and tips come before prize, so positional
	/// callers must follow this list.
	/// </summary>
	public XingYunPrizeIcon(int _qudaoId, int _isShiWuJiangLi, int _order, string _desc, string _tips, SaveItemCount _prize, int _angle, int _gailv, string _prizeIconUrl)
	{
		this.qudaoId = _qudaoId;
		this.isShiWuJiangLi = _isShiWuJiangLi;
        this.order = _order;
		this.desc = _desc;
		this.tips = _tips;
		this.prize = _prize;
		this.angle = _angle;
		this.gailv = _gailv;
		this.prizeIconUrl = _prizeIconUrl;
	}

}
