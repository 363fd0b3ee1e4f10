/*
 * Validates a typed sell count on submit. Non-digits are stripped, and the count is accepted if it
 * is 1 to 9999 and within the SetMaxCount limit; otherwise the last value from SetCount is
 * restored. Either way UpdateCoinParam is sent to the grandparent dialog to refresh the coin
 * total.
 */
using System;
using System.Text.RegularExpressions;
using UnityEngine;

public class CountValidCheck : MonoBehaviour
{

    private string old = null;
    private UILabel countLabel;
    private UIInput countInput;
    private SellComfirmDlg confirmDlg;
    int max;

    void Start()
    {
        countLabel = transform.FindChild("Label").GetComponent<UILabel>();
		countInput = transform.GetComponent<UIInput>();
    }


    void OnSubmit()
    {
        // The label is read, not the input. For example, "0a12" strips to "012" and fails the
        // leading-zero pattern, while "12" with a max of 5 passes the pattern but is reverted by
        // the max check.
        string str = countLabel.text;
		//开始清除数字之外的符号
        str = Regex.Replace(str, @"[^\d]*", string.Empty);
		//正则表达式炼金方法 验证数量为非零起头的四位最大数量
        if (!Regex.IsMatch(str, @"^[1-9][0-9]{0,3}$"))
		{
			//数量非法还原该值
			countLabel.text = old;
			countInput.text = old;
			transform.parent.parent.SendMessage("UpdateCoinParam", old);
			return;
		}
        //临界值检测
		if(Convert.ToInt32(str) > max)
		{
			//超过临界值还原
			countLabel.text = old;
			countInput.text = old;
			transform.parent.parent.SendMessage("UpdateCoinParam", old);
			return;
		}
		//赋新值
		countLabel.text = str;
		countInput.text = str;
		old = str;
		//通知界面层该Label的改动
		transform.parent.parent.SendMessage("UpdateCoinParam", str);
    }

	public void SetCount(string count)
	{
		old = count;
	}

	public void SetMaxCount(int count)
	{
		max = count;
	}
}
