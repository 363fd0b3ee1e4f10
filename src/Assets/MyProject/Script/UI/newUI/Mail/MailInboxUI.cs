/*
 * Drives the mail inbox panel: it turns the server's mail list into NGUI rows, shows the selected
 * mail's body and attachments, and sends read, delete and claim requests through the Sfs2X network
 * layer. Each row is named ITEM_PREP plus its index in m_list, and that index is the shared key
 * for click routing, selection, deletion and the detail view. Mail bodies load lazily:
 * UpdateContent requests a body when none is cached, and SetContentData stores the reply and
 * redraws. Deleted entries become null slots so later rows keep their names, and the button mode
 * set in UpdateContent decides what OnClickBtnReplyGet does.
 */
using UnityEngine;
using System.Collections;
using System;
using Sfs2X.Entities.Data;
using Sfs2X.Entities;

public class MailInboxUI : MonoBehaviour
{
    /// <summary>
    /// One inbox row. detail stays null until the body has been fetched, and UpdateContent treats
    /// that null as the signal to ask the server for it.
    /// </summary>
    public class MailInfo
    {
        public string name = string.Empty;
        public string title = string.Empty;
        public MailDetail detail;
        public int id = -1;
        public bool isOpen = false;
        public MailManager.MailType type = MailManager.MailType.personal;
    }

    public class ToolInfo
    {
        public string toolIndexName;
        public int count;
    }

    /// <summary>
    /// Attachment of a system mail. The four counters are filled from named currency entries in the
    /// read reply, and every other entry goes into tools as a ToolInfo.
    /// </summary>
    public class AttachInfo
    {
        public int coin;
        public int gold;
        public int reputation;
        public int jianghun;
        public ArrayList tools = new ArrayList();
    }

    public class MailDetail
    {
        public string time;
        public string text;
        /// <summary>
        /// True once the attachment has been claimed; Delete refuses a mail whose attachment still
        /// has this false.
        /// </summary>
        public bool isGet = false;
        public AttachInfo attachment;
    }

    /// <summary>
    /// Shared with MailClick, which strips it off clicked object names to recover the list index.
    /// </summary>
    public const string ITEM_PREP = "Item_";
    /// <summary>
    /// MailInfo entries in display order, where each index equals its row's name suffix; deleted
    /// mails stay in place as null so the other indices do not shift.
    /// </summary>
    ArrayList m_list = new ArrayList();
    /// <summary>
    /// Index of the highlighted row, or -1 when nothing is selected.
    /// </summary>
    int m_curSelected = -1;

    public UIAtlas EQUIP_ATLAS;
    public UIAtlas TOOL_ATLAS;
    public UIAtlas MATERIAL_ATLAS;
    public UIAtlas JEWL_ATLAS;

    Transform m_listTran;
    UILabel m_content_sender;
    UILabel m_content_title;
    UILabel m_content_time;
    UILabel m_content_text;
    UISprite m_content_serviceIcon;
    UILabel m_curCountLabel;
    UISprite m_tipsOverflowIcon;
    UILabel m_tipsOverflowText;
    UIScrollBar m_content_scrollBar;
    BoxCollider m_detailBtn_collider;
    UISprite m_detailBtn_bg;
    UILabel m_detailBtn_label;
    Transform m_contentTran;

    /// <summary>
    /// Mailbox capacity from the server; once the count reaches it, the count turns red and the
    /// overflow tip is shown.
    /// </summary>
    int m_maxCount = 0;

    public enum DetailBtnType
    {
        unknown,
        reply,
        get
    }
    /// <summary>
    /// Set by UpdateContent from the mail kind and claim state. OnClickBtnReplyGet reads it to
    /// choose between reply and claim, and unknown makes that click do nothing.
    /// </summary>
    DetailBtnType m_detailBtnType = DetailBtnType.unknown;

	/// <summary>
	/// Caches child widgets by fixed hierarchy names, and the other methods use these fields
	/// without null checks, so every named child must exist in the prefab.
	/// </summary>
	void Start ()
    {
        m_listTran = transform.FindChild("Mails_List");

        Transform detail = transform.FindChild("Detail");
        m_content_sender = detail.FindChild("Sender").GetComponent<UILabel>();
        m_content_time = detail.FindChild("Time").GetComponent<UILabel>();
        m_content_title = detail.FindChild("Title").GetComponent<UILabel>();
        m_content_serviceIcon = detail.FindChild("ServiceIcon").GetComponent<UISprite>();
        m_contentTran = detail.FindChild("Content");
        m_content_text = m_contentTran.FindChild("Text").GetComponent<UILabel>();
        m_curCountLabel = transform.FindChild("Cur_count").GetComponent<UILabel>();

        m_tipsOverflowIcon = transform.FindChild("Tips_overflow").FindChild("icon").GetComponent<UISprite>();
        m_tipsOverflowText = transform.FindChild("Tips_overflow").FindChild("text").GetComponent<UILabel>();

        m_content_scrollBar = detail.FindChild("Scroll Bar").GetComponent<UIScrollBar>();
        m_detailBtn_bg = detail.FindChild("Btn_ReplyGet").FindChild("Background").GetComponent<UISprite>();
        m_detailBtn_label = detail.FindChild("Btn_ReplyGet").FindChild("Label").GetComponent<UILabel>();
        m_detailBtn_collider = detail.FindChild("Btn_ReplyGet").GetComponent<BoxCollider>();
        
	}

    /// <summary>
    /// Rebuilds m_list from a mail-list reply and instantiates one Inbox_item row per entry under
    /// Mails_List.
    /// </summary>
    public void SetListData(ISFSObject result)
    {
        m_maxCount = result.GetInt("maxMailCount");
        ISFSArray array = result.GetSFSArray("mailList");

        m_list.Clear();

        foreach (ISFSObject obj in array)
        {
            MailInfo mi = new MailInfo();
            mi.name = obj.GetUtfString("senderName");
            mi.title = obj.GetUtfString("EmailTitle");
            mi.id = obj.GetInt("EmailId");
            mi.type = (MailManager.MailType)obj.GetInt("EmailType");
            mi.detail = null;
            mi.isOpen = (obj.GetInt("IsOpen") == 1 ? true : false);

            m_list.Add(mi);
        }

        m_list.Reverse(0, m_list.Count); //make newest in the top

        Transform tran = transform.FindChild("Mails_List");
        GameObject go = Resources.Load("UI/Mail/Inbox_item") as GameObject;

        for (int i = 0; i < m_list.Count; ++i)
        {
            GameObject temp = Instantiate(go) as GameObject;
            // This name carries the index that MailClick and ClickItem rely on, so the third row
            // is Item_2; because of the reverse above, Item_0 is the last mail in the server's
            // list.
            temp.name = ITEM_PREP + i;
            Transform tempTran = temp.transform;
            tempTran.parent = tran;
            tempTran.localScale = go.transform.localScale;
            tempTran.localPosition = go.transform.localPosition;
            tempTran.name = temp.name;

            MailInfo mi = (MailInfo)m_list[i];
            // Client-service and system mails show a fixed green label with an icon instead of the
            // sender name, while other mails show the sender in orange. The bracketed hex prefixes
            // are NGUI colour tags.
            if (mi.type == MailManager.MailType.clientservice)
            {
                tempTran.FindChild("name").GetComponent<UILabel>().text = "[007f00]客服";
                tempTran.FindChild("name_icon").GetComponent<UISprite>().enabled = true;
                tempTran.FindChild("name_icon").GetComponent<UISprite>().spriteName = "service";
            }
            else if (mi.type == MailManager.MailType.system)
            {
                tempTran.FindChild("name").GetComponent<UILabel>().text = "[007f00]系统";
                tempTran.FindChild("name_icon").GetComponent<UISprite>().enabled = true;
                tempTran.FindChild("name_icon").GetComponent<UISprite>().spriteName = "system";
            }
            else
            {
                tempTran.FindChild("name").GetComponent<UILabel>().text = "[c4730a]" + mi.name;
                tempTran.FindChild("name_icon").GetComponent<UISprite>().enabled = false;
            }

            tempTran.FindChild("title").GetComponent<UILabel>().text = "[000000]" + mi.title;

            // Unread rows get the white background and the closed letter, read rows the gray
            // background and the open letter.
            if (!mi.isOpen)
            {
                tempTran.FindChild("bg").GetComponent<UISlicedSprite>().spriteName = "box_white_0";
                tempTran.FindChild("icon").GetComponent<UISprite>().spriteName = "letter";
            }
            else
            {
                tempTran.FindChild("bg").GetComponent<UISlicedSprite>().spriteName = "box_gray_0";
                tempTran.FindChild("icon").GetComponent<UISprite>().spriteName = "letter_open";
            }
        }

        // Asks the UIGrid to lay out the new rows on its next update.
        tran.GetComponent<UIGrid>().repositionNow = true;

        UpdateCount();
    }

    /// <summary>
    /// Highlights row pos, marks its mail read locally and shows its detail. Clicking the row that
    /// is already selected, or an index past the end of the list, does nothing.
    /// </summary>
    public void ClickItem(int pos)
    {
        if (pos >= m_list.Count || pos == m_curSelected)
            return;

        string item = ITEM_PREP + pos;

        Transform curTran = m_listTran.FindChild(item);

        curTran.FindChild("bg").GetComponent<UISlicedSprite>().spriteName = "box_yellow_0";
        ((MailInfo)m_list[pos]).isOpen = true;
        curTran.FindChild("icon").GetComponent<UISprite>().spriteName = "letter_open";

        // Only the previous row's background goes back to gray; its icon keeps the open letter
        // because that mail has now been read.
        if (m_curSelected != -1)
        {
            item = ITEM_PREP + m_curSelected;
            Transform preTran = m_listTran.FindChild(item);

            preTran.FindChild("bg").GetComponent<UISlicedSprite>().spriteName = "box_gray_0";

        }

        m_curSelected = pos;

        UpdateContent();
    }

    /// <summary>
    /// Fills the detail pane for m_curSelected, or clears it when nothing is selected. When no
    /// detail is cached it only sends Email.readMail. SetContentData then stores the reply and
    /// calls this method again to draw it.
    /// </summary>
    public void UpdateContent() 
    {
        if (m_curSelected != -1)
        {
            MailInfo info = (MailInfo)m_list[m_curSelected];
            MailDetail detail = info.detail;
            if (detail != null) 
            {
                m_content_title.text = info.title;
                m_content_time.text = detail.time;

                if (info.type == MailManager.MailType.clientservice)
                {
                    m_content_serviceIcon.enabled = true;
                    m_content_sender.text = "[007f00]" + info.name;
                }
                else
                {
                    m_content_serviceIcon.enabled = false;
                    m_content_sender.text = "[c4730a]" + info.name;
                }

                m_content_text.text = detail.text;
                // Counts lines after NGUI wraps the text, so a body that wraps to 3 lines with a
                // vertical scale of 20 gives a textHeight of 60.
                string[] lines = m_content_text.processedText.Split('\n');
                int lineCount = lines.Length;

                //clear
                float textHeight = m_content_text.transform.localScale.y * lineCount;
                // Removes the attachment block left by the previously shown mail before a new one
                // may be built.
                Transform attach = m_contentTran.FindChild("Attach");
                if (attach != null)
                {
                    Destroy(attach.gameObject);
                }

                // Only system mails can show attachments and a claim button; every other kind gets
                // a reply button.
                if (info.type == MailManager.MailType.system)
                {
                    if (detail.attachment != null)
                    {
                        float toolHeight = 0;
                        float currencyHeight = 0;
                        AttachInfo data = detail.attachment;


                        GameObject go = Resources.Load("UI/Mail/Attach") as GameObject;
                        GameObject temp = Instantiate(go.transform.gameObject) as GameObject;
                        
                        temp.transform.parent = m_contentTran as Transform;
                        temp.layer = 8;
                        temp.transform.localScale = go.transform.localScale;
                      
                        Vector3 localPos;
                        localPos = go.transform.localPosition;
                        // Places the attachment block 20 units below the text, so 60 units of text
                        // put it at y = -80.
                        localPos.y = -(textHeight + 20.0f);
                        temp.transform.localPosition = localPos;
                        temp.name = "Attach";

                        Transform temp_tran = temp.transform;
                        if (data.tools.Count > 0)
                        {
                            Transform toolTran = temp_tran.FindChild("Tools");
                            GameObject toolGo = Resources.Load("UI/Mail/Tool_Item") as GameObject;
                            for (int i = 0; i < data.tools.Count; ++i)
                            {
                                ToolInfo ti = (ToolInfo)data.tools[i];
                                CreateToolItem(toolTran, toolGo,
                                        ITEM_PREP,
                                        i,
                                        ti.toolIndexName,
                                        ti.count);
                            }

                            // The row count is a ceiling division: 7 tools with maxPerLine 5 give
                            // 1 + 1 = 2 lines, so toolHeight is 2 * cellHeight + 10.
                            UIGrid tempGrid = toolTran.GetComponent<UIGrid>();
                            tempGrid.repositionNow = true;

                            int line = (toolTran.GetChildCount() / tempGrid.maxPerLine)
                                + ((toolTran.GetChildCount() % tempGrid.maxPerLine) > 0 ? 1 : 0);
                            toolHeight = line * tempGrid.cellHeight + 10.0f;

                        }
                        if (data.coin > 0
                            || data.gold > 0
                            || data.reputation > 0
                            || data.jianghun > 0)
                        {
                            Transform currencyTran = temp_tran.FindChild("Currency");
                            Vector3 currencyPos = currencyTran.localPosition;
                            // Currencies start 30 units below the tool grid, or at -30 when there
                            // are no tools.
                            currencyPos.y = -toolHeight - 30.0f;
                            currencyTran.localPosition = currencyPos;

                            GameObject currencyGo = Resources.Load("UI/Mail/Currency_Item") as GameObject;
                            if (data.coin > 0)
                            {
                                // Each currency gets its own prefix with index 0, so its child is
                                // named coin0, gold0, reputation0 or jianghun0.
                                CreateCurrencyItem(currencyTran, currencyGo, "coin"
                                    , 0, "silver_full", data.coin);
                            }

                            if (data.gold > 0)
                            {
                                CreateCurrencyItem(currencyTran, currencyGo, "gold"
                                    , 0, "gold_full", data.gold);
                            }

                            if (data.reputation > 0)
                            {
                                CreateCurrencyItem(currencyTran, currencyGo, "reputation"
                                    , 0, "shengwang_full", data.reputation);
                            }

                            if (data.jianghun > 0)
                            {
                                CreateCurrencyItem(currencyTran, currencyGo, "jianghun"
                                    , 0, "jianghun_full", data.jianghun);
                            }

                            UIGrid currencyGrid = currencyTran.GetComponent<UIGrid>();
                            currencyGrid.repositionNow = true;

                            // Traced: 2 currency items with maxPerLine 4 give (0 + 1) *
                            // cellHeight, and with no items the height is 0.
                            currencyHeight = (currencyTran.GetChildCount() > 0)
                                ? ((currencyTran.GetChildCount() / currencyGrid.maxPerLine + 1) * currencyGrid.cellHeight) 
                                : 0;
                        }

                        Transform temp_box = temp_tran.FindChild("Box");
                        Vector3 tempScale = temp_box.localScale;
                        // Stretches the background box to cover the tools, the currencies and a 20
                        // unit margin.
                        tempScale.y = toolHeight + currencyHeight + 20.0f;
                        temp_box.localScale = tempScale;

                        //about the bottom btn
                        m_detailBtn_bg.enabled = true;
                        m_detailBtn_label.enabled = true;
                        // An unclaimed attachment turns the button into a claim button. A claimed
                        // one leaves it gray with its collider off, so it takes no clicks.
                        if (!detail.isGet)
                        {
                            m_detailBtn_label.text = "领    取";
                            m_detailBtnType = DetailBtnType.get;
                            m_detailBtn_bg.spriteName = "btn_yellow";
                            m_detailBtn_collider.enabled = true;
                        }
                        else
                        {
                            m_detailBtn_label.text = "已 领 取";
                            m_detailBtnType = DetailBtnType.unknown;
                            m_detailBtn_bg.spriteName = "btn_gray";
                            m_detailBtn_collider.enabled = false;
                        }
                    }
                    else
                    {
                        // A system mail without an attachment hides the button entirely.
                        m_detailBtn_bg.enabled = false;
                        m_detailBtn_collider.enabled = false;
                        m_detailBtn_label.enabled = false;
                        m_detailBtnType = DetailBtnType.unknown;
                    }
                }
                else
                {
                    m_detailBtn_bg.enabled = true;
                    m_detailBtn_collider.enabled = true;
                    m_detailBtn_label.enabled = true;
                    m_detailBtn_label.text = "回    复";
                    m_detailBtn_bg.spriteName = "btn_yellow";
                    m_detailBtnType = DetailBtnType.reply;
                }

                // Scrolls the detail view back to the top for the newly shown mail.
                m_content_scrollBar.scrollValue = 0.0f;
            }
            else
            {
                //get detail info
                SFSObject sendOb = new SFSObject();
                // SetContentData reads an EmailId from the reply and compares it with the selected
                // mail.
                sendOb.PutInt("type", 0);
                sendOb.PutInt("EmailId", info.id);
                _System.netWorld.Sendqestion("Email.readMail", sendOb, false); 
            }
        }
        else
        {
            // With no selection, for example after the last mail was deleted, the pane shows a
            // placeholder title and the button is hidden.
            m_content_title.text = "主题";
            m_content_time.text = string.Empty;
            m_content_sender.text = string.Empty;
            m_content_text.text = string.Empty;

            m_detailBtn_bg.enabled = false;
            m_detailBtn_collider.enabled = false;
            m_detailBtn_label.enabled = false;
            m_detailBtnType = DetailBtnType.unknown;

            Transform attach = m_contentTran.FindChild("Attach");
            if (attach != null)
            {
                Destroy(attach.gameObject);
            }
        }
    }

    /// <summary>
    /// Instantiates prefab o under parent with the prefab's local scale and position, and names it
    /// prefix + pos, the scheme used for later FindChild lookups.
    /// </summary>
    Transform CreateItem(Transform parent, GameObject o, string prefix, int pos)
    {
        GameObject temp = Instantiate(o) as GameObject;
        temp.name = prefix + pos;
        Transform tempTran = temp.transform;
        tempTran.parent = parent;
        tempTran.localScale = o.transform.localScale;
        tempTran.localPosition = o.transform.localPosition;
        tempTran.name = temp.name;

        return tempTran;
    }

    /// <summary>
    /// Maps a tool type code to the atlas that holds its icon; codes outside 1 to 4 give null,
    /// leaving the sprite without an atlas.
    /// </summary>
    UIAtlas GetToolAtlas(int type)
    {
        UIAtlas atlas = null;
        switch (type)
        {
            case 1://TOOL 道具
                atlas = TOOL_ATLAS;
                break;
            case 2://EQUIPS 装备
                atlas = EQUIP_ATLAS;
                break;
            case 3://MATERIAL 材料
                atlas = MATERIAL_ATLAS;
                break;
            case 4://JEWL 宝石
                atlas = JEWL_ATLAS;
                break;
            default:
                break;
        }
        return atlas;
    }
    /// <summary>
    /// Looks the tool up in the tool table by its index name to get the atlas type, sprite and
    /// display name. The label shows the name followed by " *" and the count, for example " *3".
    /// </summary>
    void CreateToolItem(Transform parent, GameObject o, string prefix, int pos
        , string toolIndexName
        , int count)
    {
        Transform tempTran = CreateItem(parent, o, prefix, pos);
        Tools t = _System.dateBase.toolinfo[toolIndexName];
        tempTran.FindChild("icon").GetComponent<UISprite>().atlas = GetToolAtlas(t.type);
        tempTran.FindChild("icon").GetComponent<UISprite>().spriteName = t.tu_name;
        tempTran.FindChild("text").GetComponent<UILabel>().text = t.name + " *" + count;
    }

    void CreateCurrencyItem(Transform parent, GameObject o, string prefix, int pos
        , string icon
        , int count)
    {
        Transform tempTran = CreateItem(parent, o, prefix, pos);
        tempTran.FindChild("count").GetComponent<UILabel>().text = "+" + count;
        tempTran.FindChild("icon").GetComponent<UISprite>().spriteName = icon;
    }

    /// <summary>
    /// Writes the count label. With refreshList true it counts only non-null slots, which matters
    /// after deletions because removed mails stay in m_list as null.
    /// </summary>
    void UpdateCount(bool refreshList = false)
    {
        int count = 0;
        if (!refreshList)
        {
            count = m_list.Count;
        }
        else
        {
            for (int i = 0; i < m_list.Count; ++i)
            {
                if (m_list[i] != null)
                    count++;
            }
        }

        // With no mail the label gets a fixed message, and the method returns before the overflow
        // tips or the max suffix are touched.
        if (count == 0)
        {
            m_curCountLabel.text = "[000000]暂时没有邮件！";
            return;
        }
        else if (count >= m_maxCount)
        {
            m_curCountLabel.text = "[FF0000]" + count;
            m_tipsOverflowText.enabled = true;
            m_tipsOverflowIcon.enabled = true;
        }
        else
        {
            m_curCountLabel.text = "[000000]" + count;
            m_tipsOverflowText.enabled = false;
            m_tipsOverflowIcon.enabled = false;
        }
        // Appends the capacity, so 50 mails with a maximum of 50 show a red 50 followed by a black
        // " / 50".
        m_curCountLabel.text += "[000000] / " + m_maxCount; 
    }

    /// <summary>
    /// Handles the read-mail reply. The detail is stored only when its EmailId matches the selected
    /// mail; otherwise the reply is dropped, and the UpdateContent call below requests the selected
    /// mail again if its detail is still missing.
    /// </summary>
    public void SetContentData(ISFSObject result)
    {
        int id = result.GetInt("EmailId");
        MailInfo info = (MailInfo)m_list[m_curSelected];
        if (id == info.id)
        {
            MailDetail md = new MailDetail();
            md.text = result.GetUtfString("EmailContent");
            md.time = result.GetUtfString("time");
            md.isGet = (result.GetInt("IsReceiveToolList") == 1 ? true : false);
            // Without toolList the mail has no attachment, and UpdateContent then hides the claim
            // button for a system mail.
            if (result.ContainsKey("toolList"))
            {
                ISFSArray array = result.GetSFSArray("toolList");
                AttachInfo at = new AttachInfo();
                foreach (ISFSObject obj in array)
                {
                    string toolIndexName = obj.GetUtfString("toolIndexName");
                    int count = obj.GetInt("count");
                    // Four reserved names fill the currency counters, with "assets" going to coin,
                    // and a repeated name overwrites the earlier count. Every other name is kept
                    // as a tool, in reply order.
                    switch (toolIndexName)
                    {
                        case "assets":
                            at.coin = count;
                            break;
                        case "gold":
                            at.gold = count;
                            break;
                        case "reputation":
                            at.reputation = count;
                            break;
                        case "jianghun":
                            at.jianghun = count;
                            break;
                        default:
                            ToolInfo ti = new ToolInfo();
                            ti.toolIndexName = toolIndexName;
                            ti.count = count;
                            at.tools.Add(ti);
                            break;
                    }
                }
                md.attachment = at;
            }
            info.detail = md;
        }

        UpdateContent();
    }

    /// <summary>
    /// Asks the server to delete the selected mail; the row itself is removed only in
    /// OnDeleteSuccess. A mail whose fetched attachment is still unclaimed is refused with a
    /// message box.
    /// </summary>
    public void Delete()
    {
        if (m_curSelected >= 0 
            && m_curSelected < m_list.Count 
            && m_list[m_curSelected] != null)
        {
            MailInfo info = (MailInfo)m_list[m_curSelected];
            if (info.detail != null && info.detail.attachment != null
                && !info.detail.isGet)
            {
                UISystemManager.uiManager.MessageBox(transform, "邮件附件未领取，不能进行删除操作！");
                return;
            }

            SFSObject sendOb = new SFSObject();
            sendOb.PutInt("mailId", info.id);
            _System.netWorld.Sendqestion("Email.deleteMail", sendOb, false);
        }
    }

    /// <summary>
    /// Removes the selected row once the server has confirmed the deletion, then moves the
    /// selection to the next remaining mail.
    /// </summary>
    public void OnDeleteSuccess()
    {
        string curItem = ITEM_PREP + m_curSelected;
        Transform curTran = m_listTran.FindChild(curItem);
        if (curTran != null)
        {
            UISystemManager.uiManager.DestroyResources(curTran.gameObject);
            // The slot is set to null rather than removed so the remaining rows keep their Item_
            // indices.
            m_list[m_curSelected] = null;
            m_listTran.GetComponent<UIGrid>().repositionNow = true;

            //Get Next Item
            while(++m_curSelected < m_list.Count && m_list[m_curSelected] == null) ;

            // The scan above skips deleted slots. For [A, null, C] with A deleted at 0, it passes
            // 1 and stops at 2; if it runs past the end, the selection becomes -1 and the pane is
            // cleared.
            if (m_curSelected >= m_list.Count)//index out range
            {
                m_curSelected = -1;
            }
            else
            {
                // The next mail is highlighted and marked read the same way ClickItem does it, and
                // UpdateContent below then shows or fetches its detail.
                string next = ITEM_PREP + m_curSelected;
                Transform nextTran = m_listTran.FindChild(next);
                nextTran.FindChild("bg").GetComponent<UISlicedSprite>().spriteName = "box_yellow_0";
                ((MailInfo)m_list[m_curSelected]).isOpen = true;
                nextTran.FindChild("icon").GetComponent<UISprite>().spriteName = "letter_open";
            }

            UpdateCount(true);

            UpdateContent();
        }
    }

    /// <summary>
    /// Acts on the button mode left by UpdateContent. Reply opens the write view addressed to the
    /// sender with a prefixed title, and get sends Email.getMailTool for the selected mail.
    /// </summary>
    public void OnClickBtnReplyGet()
    {
        MailInfo info = (MailInfo)m_list[m_curSelected];
        if(m_detailBtnType == DetailBtnType.reply)
        {
            UISystemManager.uiManager.mailUI.OpenWriteUI(info.name, "回复：" + info.title);
        }
        else if (m_detailBtnType == DetailBtnType.get)
        {
            SFSObject sendOb = new SFSObject();
            sendOb.PutInt("EmailId", info.id);
            _System.netWorld.Sendqestion("Email.getMailTool", sendOb, false);
        }
    }

    /// <summary>
    /// Marks the selected mail's attachment as claimed and puts the button in the same gray,
    /// disabled state UpdateContent shows for claimed mail, which lets a later Delete go through.
    /// </summary>
    public void OnGetAttachmentSuccess()
    {
        UISystemManager.uiManager.MessageBox(transform, "获取附件成功，请在背包查看物品！");

        ((MailInfo)m_list[m_curSelected]).detail.isGet = true;
        m_detailBtn_label.text = "已 领 取";
        m_detailBtnType = DetailBtnType.unknown;
        m_detailBtn_bg.spriteName = "btn_gray";
        m_detailBtn_collider.enabled = false;
    }
}
