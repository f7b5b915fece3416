/*
 * Builds a remote-operation mail that carries a list of per-device settings, each with a product,
 * serial number, operation code and optional radio route. Edits go through the nested RmtParams
 * list, which raises added, deleted and cleared events. CreateBody splits the list by product into
 * data-node and keiho-node command lines, each group under its own '#' title, and hands the text
 * to the base class. CreateDetail gives a readable summary sorted by serial number, and CreateCopy
 * produces a copy with its own parameter list.
 */
using DTUCon.Src.Enum;
using DTUCon.Src.IO.DtuIO.DtuCmd;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Mail;
using System.Text;

namespace DTUCon.Src.Model
{
    public class RmtMailKoki: RmtMail
    {
        /// <summary>
        /// 遠隔操作用の設定パラメータ
        /// </summary>
        /// 
        public RmtParams Params { get; } = new RmtParams();
        public class RmtParams
        {
            public static readonly int MaxCount = 20;

            private List<RmtKokiParam> list = new List<RmtKokiParam>();

            public RmtParams(){}

            public void Add(RmtKokiParam obj)
            {
                list.Add(obj);
                OnItemAdded(obj);
            }
            /// <summary>
            /// List.Remove uses default equality, which for RmtKokiParam is reference equality, and
            /// removes only the first match. Entries not in the list are skipped without error, yet
            /// the event still carries the whole array that was passed in.
            /// </summary>
            public void Del(RmtKokiParam[] obj)
            {
                foreach (RmtKokiParam p in obj)
                {
                    list.Remove(p);
                } 
                OnItemDeleted(obj);
            }
            public void Clear()
            {
                list.Clear();
                OnListCleared();
            }
            public int Count()
            {
                return list.Count;
            }

            public IEnumerable<RmtKokiParam> GetEnum()
            {
                return list;
            }

            public event EventHandler<RmtMailKokiEventArgs> ItemAdded;
            private void OnItemAdded(RmtKokiParam obj)
            {
                // A single added item is wrapped in a one-element array, so handlers always
                // receive the same array-based event args as for deletions.
                ItemAdded?.Invoke(this, new RmtMailKokiEventArgs(new RmtKokiParam[]{obj}));
            }

            public event EventHandler<RmtMailKokiEventArgs> ItemDeleted;
            private void OnItemDeleted(RmtKokiParam[] obj)
            {
                ItemDeleted?.Invoke(this, new RmtMailKokiEventArgs(obj));
            }

            public event EventHandler ListCleared;
            private void OnListCleared()
            {
                ListCleared?.Invoke(this, EventArgs.Empty);
            }
            /// <summary>
            /// Import rebuilds the list from new RmtKokiParam objects, so later edits to the source
            /// entries do not reach this list. It raises no ItemAdded or ListCleared events, and
            /// handlers attached to the source entries are not carried over.
            /// </summary>
            public void Import(RmtParams src)
            {
                list.Clear();
                foreach(RmtKokiParam p in src.GetEnum())
                {
                    RmtKokiParam work = new RmtKokiParam();
                    work.Product = p.Product;
                    work.SerialNum = p.SerialNum;
                    work.OpeCode = p.OpeCode;
                    // Clone returns object, hence the cast; a null route stays null.
                    work.RadioRoute = (p.RadioRoute == null)? null: p.RadioRoute.Clone() as int[];

                    list.Add(work);
                }
            }
        }

        /// <summary>
        /// 装置の種類
        /// </summary>
        public override RmtType RmtType { get { return RmtType.Koki; }}

        public RmtMailKoki(): base() { }

        /// <summary>
        /// このインスタンスの完全なコピーを新しいオブジェクトに書き込みます。
        /// </summary>
        public override RmtMail CreateCopy()
        {
            // The new object's own RmtDevice is filled through Import instead of taking this
            // instance's reference, and Params is rebuilt with cloned routes.
            RmtMailKoki obj = new RmtMailKoki();
            obj.Timestamp = this.Timestamp;
            obj.ReplyAddress = this.ReplyAddress;

            obj.RmtDevice.Import(this.RmtDevice);
            obj.Params.Import(this.Params);

            return obj;
        }

        public override string Subject { get { return CreateSubject(); } }
        public override string Body { get { return CreateBody(); } }
        public override string Detail { get { return CreateDetail(); } }

        private string CreateSubject()
        {
            return RmtMail.SubjectPrefix + "KokiSet";
        }

        private string CreateBody()
        {
            StringBuilder stb = new StringBuilder();

            // Entries are grouped by product, so output order follows list order within each
            // group. A product outside both groups, such as NON, contributes no lines.
            RmtKokiParam[] dtklist = Params.GetEnum().Where((x)=>
            {
                return x.Product == ProductID.DTK;
            }).ToArray();
            if (dtklist.Length > 0)
            {
                stb.AppendLine("#" + DtuCmdDataNode.Title);
                foreach (RmtKokiParam dtkitem in dtklist)
                {
                    DataNode item = new DataNode();
                    item.SerialNum = dtkitem.SerialNum;
                    // Any OpeCode other than ENABLE, including DISABLE, sets IsEnabled to false;
                    // only DEL switches to the delete line instead of the set line.
                    item.IsEnabled = (dtkitem.OpeCode == "ENABLE");
                    // The route array is shared with the parameter entry, not copied.
                    item.RadioRoute = dtkitem.RadioRoute;

                    if (dtkitem.OpeCode == "DEL")
                    {
                        stb.AppendLine(DtuCmdDataNode.DelNodeText(item));
                    }
                    else
                    {
                        stb.AppendLine(DtuCmdDataNode.SetParamText(item));
                    }
                }
            }

            RmtKokiParam[] keihoList = Params.GetEnum().Where((x) =>
            {
                // This product set does not overlap with the DTK filter above, so each entry
                // appears at most once in the body.
                return (x.Product == ProductID.ALU || x.Product == ProductID.ALK || x.Product == ProductID.RPT);
            }).ToArray();
            if (keihoList.Length > 0)
            {
                stb.AppendLine("#" + DtuCmdKeihoNode.Title);
                foreach (RmtKokiParam keiho in keihoList)
                {
                    KeihoNode item = new KeihoNode();
                    item.SerialNum = keiho.SerialNum;
                    item.IsEnabled = (keiho.OpeCode == "ENABLE");
                    if (keiho.OpeCode == "DEL")
                    {
                        stb.AppendLine(DtuCmdKeihoNode.DelNodeText(item));
                    }
                    else
                    {
                        stb.AppendLine(DtuCmdKeihoNode.SetEnabledText(item));
                    }
                }
            }
            // The assembled command text goes to the base class's two-argument CreateBody, which
            // produces the final body.
            return CreateBody(this, stb.ToString());
        }

        private string CreateDetail()
        {
            StringBuilder stb = new StringBuilder();

            // OrderBy is stable, so entries with equal serial numbers keep their list order.
            RmtKokiParam[] sortList = Params.GetEnum().OrderBy((x) =>{ return x.SerialNum; } ).ToArray();
            foreach(RmtKokiParam pitem in sortList)
            {
                // Serial numbers print as four uppercase hex digits; for example, 20483 becomes
                // 5003. An OpeCode outside the three known values prints nothing after the serial.
                stb.AppendFormat("{0} {1} ", pitem.Product.GetText(), pitem.SerialNum.ToString("X4"));
                switch(pitem.OpeCode)
                {
                    case "ENABLE": stb.Append("有効"); break;
                    case "DISABLE": stb.Append("無効"); break;
                    case "DEL": stb.Append("削除"); break;
                }
                if (pitem.RadioRoute != null)
                {
                    stb.Append(" ");
                    // A route of {0x5002, 0x5003} prints as "5002 -> 5003".
                    stb.Append(string.Join(" -> ", Array.ConvertAll(pitem.RadioRoute, x => x.ToString("X4"))));
                }

                stb.AppendLine();
            }


            return stb.ToString();
        }
    }
    public class RmtKokiParam
    {
        /// <summary>
        /// A new entry defaults to an enabled DTK device with serial number 0 and no route.
        /// </summary>
        public RmtKokiParam()
        {
            Product = ProductID.DTK;
            SerialNum = 0;
            OpeCode = "ENABLE";
            RadioRoute = null;
        }
        public ProductID Product { get; set; }
        public int SerialNum { get; set; }
        public string OpeCode { get; set; }
        public int[] RadioRoute { get; set; }

        public event EventHandler ItemUpdated;
        public void OnNotifyUpdated()
        {
            ItemUpdated?.Invoke(this, EventArgs.Empty);
        }
    }
    public class RmtMailKokiEventArgs : EventArgs
    {
        public RmtMailKokiEventArgs(RmtKokiParam[] obj)
        {
            Params = obj;
        }
        public RmtKokiParam[] Params { get; }
    }
}
