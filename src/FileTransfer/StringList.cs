/*
 * Wraps a ConfigNode as a record of a bill and its reason, kept as string entries under fixed
 * uppercase keys; each getter reads one entry through the base GetValueAt and each setter writes
 * one through SetValueAt. Reset restores the base defaults and then seeds two entries. Two writer
 * methods turn selected entries into HTML list items in a TextBuffer, and each writes nothing
 * unless every entry it requires is non-empty. Clone builds a new instance and copies this node's
 * child elements into it, cloning those that can be cloned.
 */
using System;
using System.Linq;
using System.Net;

namespace FileTransfer
{
    /// <summary>
    /// 原因单<br />
    ///基本的实体定义。
    /// </summary>
    internal partial class StringList : ConfigNode
    {
        #region 构造方法
        /// <summary>
        /// 默认构造方法。
        /// </summary>
        public StringList() 
            : this("", "")
        {

        }
        #endregion
        #region 重写父类方法

        /// <summary>
        /// 重置并设置默认值
        /// </summary>
        public override void Reset()
        {
            // The base reset runs first so that the two entries written next are set after it and
            // are not overwritten by the base reset within this call.
            base.Reset();

            // The one-argument Slot06 writes the BILLID entry, so after a reset Slot06() returns
            // the literal text ID.
            this.Slot06("ID");
            // The one-argument Slot05 writes the BILLPARAMSOURCE entry, which Slot05() reads back.
            this.Slot05("TINGYONGDJHBH");
        }

        #endregion

        #region 属性成员
        /// <summary>
        /// Each key names the entry that a getter and a setter share in the base node's store; the
        /// method names do not follow the keys, so check which key a method passes rather than
        /// trusting its name.
        /// </summary>
        private static string BillCreatorKey = "BILLCREATOR";
        private static string BillModifyTimeKey = "BILLMODIFYTIME";
        private static string BillCreatorNameKey = "BILLCREATORNAME";
        private static string IdKey = "ID";
        private static string BillParamSourceKey = "BILLPARAMSOURCE";
        private static string BillIdKey = "BILLID";
        private static string BillModifierKey = "BILLMODIFIER";
        private static string BillCodeKey = "BILLCODE";
        private static string BillCreateTimeKey = "BILLCREATETIME";
        private static string BillNameKey = "BILLNAME";
        private static string BillTypeKey = "BILLTYPE";
        private static string ParentBillCodeKey = "PARENTBILLCODE";
        private static string ParentBillIdsKey = "PARENTBILLIDS";
        private static string ParentBillIdKey = "PARENTBILLID";
        private static string ParentBillTypesKey = "PARENTBILLTYPES";
        private static string ParentBillTypeKey = "PARENTBILLTYPE";
        private static string BillTypesKey = "BILLTYPES";
        private static string BillClassKey = "BILLCLASS";
        private static string BillStateKey = "BILLSTATE";
        private static string ReasonNameKey = "REASONNAME";
        private static string GarbageFlagKey = "GARBAGEFLAG";
        private static string ArchiverKey = "ARCHIVER";
        private static string BaseFeeKey = "BASEFEE";
        private static string ArchiverNameKey = "ARCHIVERNAME";
        private static string ArchiveIdKey = "ARCHIVEID";
        private static string ArchiveReaKey = "ARCHIVEREA";

        /// <summary>
        /// Returns the BILLCREATOR entry, which CountKeys writes.
        /// </summary>
        public string GetKey()
        {
            return base.GetValueAt(BillCreatorKey);
        }

        public string GetValue()
        {
            // The call is qualified with base because this class declares its own one-argument
            // GetValueAt that writes BILLMODIFYTIME; an unqualified call here would bind to that
            // void setter and not compile as a return value.
            return base.GetValueAt(BillModifyTimeKey);
        }

        /// <summary>
        /// Returns the BILLCREATORNAME entry as text, not a flag; SetValue writes it.
        /// </summary>
        public string HasContent()
        {
            return base.GetValueAt(BillCreatorNameKey);
        }

        public string Slot04()
        {
            // Reads the ID entry, which GetAttribute writes.
            return base.GetValueAt(IdKey);
        }

        public string Slot05()
        {
            return base.GetValueAt(BillParamSourceKey);
        }

        public string Slot06()
        {
            return base.GetValueAt(BillIdKey);
        }

        public string Slot07()
        {
            // Reads BILLMODIFIER, which FindChild writes; WriteHeaderBlock shows it as an optional
            // item.
            return base.GetValueAt(BillModifierKey);
        }

        public string Slot08()
        {
            // Reads BILLCODE, another optional item in WriteHeaderBlock.
            return base.GetValueAt(BillCodeKey);
        }

        public string Slot09()
        {
            // Reads BILLCREATETIME, one of the three entries WriteHeaderBlock requires.
            return base.GetValueAt(BillCreateTimeKey);
        }

        public string Slot10()
        {
            // Reads BILLNAME, the first entry WriteHeaderBlock requires.
            return base.GetValueAt(BillNameKey);
        }

        public string Slot11()
        {
            // Reads BILLTYPE, also required by WriteHeaderBlock.
            return base.GetValueAt(BillTypeKey);
        }

        public string Slot12()
        {
            // Reads PARENTBILLCODE, the last optional item in WriteHeaderBlock.
            return base.GetValueAt(ParentBillCodeKey);
        }

        public string Slot13()
        {
            return base.GetValueAt(ParentBillIdsKey);
        }

        public string Slot14()
        {
            return base.GetValueAt(ParentBillIdKey);
        }

        public string Slot15()
        {
            return base.GetValueAt(ParentBillTypesKey);
        }

        public string Slot16()
        {
            return base.GetValueAt(ParentBillTypeKey);
        }

        public string Slot17()
        {
            return base.GetValueAt(BillTypesKey);
        }

        public string Slot18()
        {
            return base.GetValueAt(BillClassKey);
        }

        public string Slot19()
        {
            return base.GetValueAt(BillStateKey);
        }

        public string Slot20()
        {
            // Slot20() through Slot23() supply the four entries that WriteFooterBlock requires and
            // prints.
            return base.GetValueAt(ReasonNameKey);
        }

        public string Slot21()
        {
            return base.GetValueAt(GarbageFlagKey);
        }

        public string Slot22()
        {
            return base.GetValueAt(ArchiverKey);
        }

        public string Slot23()
        {
            return base.GetValueAt(BaseFeeKey);
        }

        public string Slot24()
        {
            return base.GetValueAt(ArchiverNameKey);
        }

        public string Slot25()
        {
            return base.GetValueAt(ArchiveIdKey);
        }

        public string Slot26()
        {
            return base.GetValueAt(ArchiveReaKey);
        }
        #endregion

        #region 属性赋值

        /// <summary>
        /// 指属性BillCreator的值
        /// </summary>
        /// <param name="U">输入属性值</param>
        public void CountKeys(string value)
        {
            this.SetValueAt(BillCreatorKey, value);
        }

        /// <summary>
        /// 指属性BillModifyTime的值
        /// </summary>
        /// <param name="U">输入属性值</param>
        public void GetValueAt(string value)
        {
            this.SetValueAt(BillModifyTimeKey, value);
        }

        /// <summary>
        /// 指属性BillCreatorName的值
        /// </summary>
        /// <param name="U">输入属性值</param>
        public void SetValue(string value)
        {
            this.SetValueAt(BillCreatorNameKey, value);
        }

        /// <summary>
        /// 指属性Id的值
        /// </summary>
        /// <param name="U">输入属性值</param>
        public void GetAttribute(string value)
        {
            this.SetValueAt(IdKey, value);
        }

        /// <summary>
        /// 指属性BillParamSource的值
        /// </summary>
        /// <param name="U">输入属性值</param>
        public void Slot05(string value)
        {
            this.SetValueAt(BillParamSourceKey, value);
        }

        /// <summary>
        /// 指属性BillId的值
        /// </summary>
        /// <param name="U">输入属性值</param>
        public void Slot06(string value)
        {
            this.SetValueAt(BillIdKey, value);
        }

        /// <summary>
        /// 指属性BillModifier的值
        /// </summary>
        /// <param name="U">输入属性值</param>
        public void FindChild(string value)
        {
            this.SetValueAt(BillModifierKey, value);
        }

        /// <summary>
        /// 指属性BillCode的值
        /// </summary>
        /// <param name="U">输入属性值</param>
        public void Slot08(string value)
        {
            this.SetValueAt(BillCodeKey, value);
        }

        /// <summary>
        /// 指属性BillCreateTime的值
        /// </summary>
        /// <param name="U">输入属性值</param>
        public void Slot09(string value)
        {
            this.SetValueAt(BillCreateTimeKey, value);
        }

        /// <summary>
        /// 指属性BillName的值
        /// </summary>
        /// <param name="U">输入属性值</param>
        public void Slot10(string value)
        {
            this.SetValueAt(BillNameKey, value);
        }

        /// <summary>
        /// 指属性BillType的值
        /// </summary>
        /// <param name="U">输入属性值</param>
        public void Slot11(string value)
        {
            this.SetValueAt(BillTypeKey, value);
        }

        /// <summary>
        /// 指属性ParentBillCode的值
        /// </summary>
        /// <param name="U">输入属性值</param>
        public void Slot12(string value)
        {
            this.SetValueAt(ParentBillCodeKey, value);
        }

        /// <summary>
        /// 指属性ParentBillIds的值
        /// </summary>
        /// <param name="U">输入属性值</param>
        public void Slot13(string value)
        {
            this.SetValueAt(ParentBillIdsKey, value);
        }

        /// <summary>
        /// 指属性ParentBillId的值
        /// </summary>
        /// <param name="U">输入属性值</param>
        public void Slot14(string value)
        {
            this.SetValueAt(ParentBillIdKey, value);
        }

        /// <summary>
        /// 指属性ParentBillTypes的值
        /// </summary>
        /// <param name="U">输入属性值</param>
        public void Slot15(string value)
        {
            this.SetValueAt(ParentBillTypesKey, value);
        }

        /// <summary>
        /// 指属性ParentBillType的值
        /// </summary>
        /// <param name="U">输入属性值</param>
        public void Slot16(string value)
        {
            this.SetValueAt(ParentBillTypeKey, value);
        }

        /// <summary>
        /// 指属性BillTypes的值
        /// </summary>
        /// <param name="U">输入属性值</param>
        public void Slot17(string value)
        {
            this.SetValueAt(BillTypesKey, value);
        }

        /// <summary>
        /// 指属性BillClass的值
        /// </summary>
        /// <param name="U">输入属性值</param>
        public void Slot18(string value)
        {
            this.SetValueAt(BillClassKey, value);
        }

        /// <summary>
        /// 指属性BillState的值
        /// </summary>
        /// <param name="U">输入属性值</param>
        public void Slot19(string value)
        {
            this.SetValueAt(BillStateKey, value);
        }

        /// <summary>
        /// 指属性ArchiverName的值
        /// </summary>
        /// <param name="U">输入属性值</param>
        public void Slot23(string value)
        {
            this.SetValueAt(ArchiverNameKey, value);
        }

        /// <summary>
        /// 指属性ArchiveId的值
        /// </summary>
        /// <param name="U">输入属性值</param>
        public void Slot24(string value)
        {
            this.SetValueAt(ArchiveIdKey, value);
        }

        /// <summary>
        /// 指属性ArchiveRea的值
        /// </summary>
        /// <param name="U">输入属性值</param>
        public void Slot25(string value)
        {
            this.SetValueAt(ArchiveReaKey, value);
        }
        #endregion

        /// <summary>
        /// 输出单据信息列表项
        /// </summary>
        /// <param name="U">输出流</param>
        public void WriteHeaderBlock(TextBuffer buffer)
        {
            // BILLNAME, BILLTYPE and BILLCREATETIME must all be non-empty, or nothing at all is
            // written, not even the closing tag. For example, with those three set to "X", "Y" and
            // "Z" and the rest empty, the buffer receives three li items followed by </ul>.
            if (Slot10().Length > 0 && Slot11().Length > 0 && Slot09().Length > 0)
            {
                // Each value is HTML-encoded before it is placed in the markup, so a value such as
                // "A&B" is written as "A&amp;B" and a "<" in a value cannot open a tag.
                buffer.Append("<li>发起单位：" + WebUtility.HtmlEncode(Slot10()) + "</li>");
                buffer.Append("<li>人员姓名：" + WebUtility.HtmlEncode(Slot11()) + "</li>");
                buffer.Append("<li>人员代码：" + WebUtility.HtmlEncode(Slot09()) + "</li>");
                // BILLMODIFIER, BILLCODE and PARENTBILLCODE each add an item only when non-empty,
                // always in this order after the three required items.
                if (Slot07().Length > 0)
                {
                    buffer.Append("<li>工程编号：" + WebUtility.HtmlEncode(Slot07()) + "</li>");
                }
                if (Slot08().Length > 0)
                {
                    buffer.Append("<li>工程名称：" + WebUtility.HtmlEncode(Slot08()) + "</li>");
                }
                if (Slot12().Length > 0)
                {
                    buffer.Append("<li>数量：" + WebUtility.HtmlEncode(Slot12()) + "</li>");
                }
                // Only a closing tag is written, so the list must already be opened in the buffer
                // before this call for the markup to balance.
                buffer.Append("</ul>");
            }
        }

        /// <summary>
        /// 输出原因单信息列表项
        /// </summary>
        /// <param name="U">输出流</param>
        public void WriteFooterBlock(TextBuffer buffer)
        {
            // Writes only when REASONNAME, GARBAGEFLAG, ARCHIVER and BASEFEE are all non-empty;
            // unlike WriteHeaderBlock it adds no closing tag, so it emits bare items into a list
            // the caller opens and closes.
            if (Slot20().Length > 0 && Slot21().Length > 0 && Slot22().Length > 0 && Slot23().Length > 0)
            {
                // Values are HTML-encoded in the same way as in WriteHeaderBlock before they are
                // placed in the markup.
                buffer.Append("<li>原因单名称：" + WebUtility.HtmlEncode(Slot20()) + "</li>");
                buffer.Append("<li>人员代码：" + WebUtility.HtmlEncode(Slot21()) + "</li>");
                buffer.Append("<li>附件：" + WebUtility.HtmlEncode(Slot22()) + "</li>");
                buffer.Append("<li>基础费用：" + WebUtility.HtmlEncode(Slot23()) + "</li>");
            }
        }
        #region ICloneable 成员

        /// <summary>
        /// 克隆当前对象
        /// </summary>
        /// <returns>返回克隆后的对象</returns>
        public override object Clone()
        {
            // The copy starts from the default constructor and then receives this node's children
            // in their original order.
            StringList L = new StringList();
            // GetCount is read from this node on each pass, not from the copy, so adding to L does
            // not move the loop bound.
            for (int pos = 0; pos < this.GetCount(); pos++)
            {
                // An element that implements ICloneable is cast to ConfigNode and cloned, so a
                // nested node gets its own copy.
                if (this.GetAt(pos) is ICloneable)
                {
                    L.Add(((ConfigNode)this.GetAt(pos)).Clone());
                }
                else
                {
                    // An element that does not implement ICloneable is passed to Add unchanged.
                    L.Add(this.GetAt(pos));
                }
            }
            // The result is typed as object to match the overridden signature, so a caller must
            // cast it to use it as a StringList.
            return L;
        }

        #endregion
    }
}
