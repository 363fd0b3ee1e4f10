/*
 * Fills the promotion panel from one SGManager.SGDate record. SetUI writes the current rank's
 * values to one set of labels and the next rank's values to a second set. When there is no next
 * rank, it blanks and hides the next-rank widgets and shows the congratulation label instead. The
 * Upgrade flag decides whether the warning texture is shown. Text colours come from NGUI colour
 * tags such as "[ff2222]" placed at the front of the label text.
 */
using UnityEngine;
using LitJson;

public class Shengguan_UI : MonoBehaviour {

    public UILabel guanzhi;
    public UILabel shengwang;
    public UILabel fenglu_yinliang;
    public UILabel fujiashuxing;
    //下一官职

    public UILabel _guanzhi;
    public UILabel _shengwang;
    public UILabel _fenglu_yinliang;
    public UILabel _fujiashuxing;

    public UIImageButton Shengguan;

    public bool can_shengguan;

    public UILabel shengguan_;
    public UILabel shengwang_;
    public UILabel fenglu_;
    public UILabel shuxing_;
    public UILabel congratution_;


    public UISprite _reputation;

    public UISprite _assets;
    public UITexture warmming;

    void Awake () {

	}

    // 初始化信息
    public void SetUI(SGMannager.SGDate _Date)
    {
        guanzhi.text = _Date.CurPostion.ToString();
        shengwang.text = _Date.CurReputation.ToString();
        fenglu_yinliang.text = _Date.CurCoin.ToString();
        // sub_null calls Replace on the message, so CurMsg and NextMsg must not be null.
        fujiashuxing.text = sub_null(_Date.CurMsg);


        // A null NextPostion means no further rank. That case takes the else branch, which blanks
        // the next-rank labels, hides their icons and captions, and shows the congratulation
        // label.
        if (_Date.NextPostion != null)
        {
            _guanzhi.text = _Date.NextPostion.ToString();
            _shengwang.text = _Date.NextReputation.ToString();
            // Only the current-reputation label is coloured: red when the next rank needs more,
            // green otherwise. Example: current 300, next 500 gives "[ff2222]300".
            if (_Date.NextReputation > _Date.CurReputation)
            {
                shengwang.text = "[ff2222]" + shengwang.text;
            }
            else
            {
                shengwang.text = "[00CC00]" + shengwang.text;
            }
            _fenglu_yinliang.text = _Date.NextCoin.ToString();
            _fujiashuxing.text = sub_null(_Date.NextMsg);
        }
        else
        {
            _guanzhi.text = string.Empty;
            _shengwang.text = string.Empty;
            _fenglu_yinliang.text = string.Empty;
            _fujiashuxing.text = string.Empty;
            _reputation.enabled = false;
            _assets.enabled = false;
            congratution_.enabled = true;
            shengguan_.enabled = false;
            shengwang_.enabled = false;
            fenglu_.enabled = false;
            shuxing_.enabled = false;
        }
        can_shengguan = _Date.Upgrade;
        if (can_shengguan)
        {
            warmming.enabled = true;
        }
        else
        {
            warmming.enabled = false;
        }
     }

    //设置是否升官
    private void SetButton(bool can)
    {
        // Only the false case does anything: it swaps the button to grey sprites and disables its
        // collider so it stops receiving clicks. Passing true later does not restore them.
        if (!can)
        {
            UIImageButton ud1 = Shengguan.GetComponent<UIImageButton>();
            ud1.normalSprite = "btn_yellow0";
            Shengguan.transform.FindChild("Background").GetComponent<UISlicedSprite>().spriteName = "btn_grey";
            Shengguan.transform.collider.enabled = false;
        }
    }

     // 替换空格
    private string sub_null(string tx)
    {
        // Each marker becomes that many spaces as written in the literals: "[2]" becomes two
        // spaces, "[3]" becomes four and "[10]" becomes ten. None of the markers contains another,
        // so the order of the Replace calls does not change the result.
        string _s = tx;
        _s = _s.Replace("[2]","  ");
        _s = _s.Replace("[3]","    ");
        _s = _s.Replace("[10]","          ");
        return _s;
    }
  
}
