/*
 * Maps a carrier code to a subclass that supplies the carrier's code, display name and report
 * template file, plus a step that fills barcode images into an ExpressMessage. CreateInstance is
 * the entry point: it picks the subclass by exact code string and returns null for anything else.
 * Per-carrier options live in one shared JSON setting string, UserSetting.WlbELogisticsOption.
 * That string is an object whose keys are carrier codes, plus a top-level UniformIdentity flag.
 * Options and UniformIdentity parse it lazily and cache their result per instance, and
 * SetDefaultServiceType writes this carrier's options back into that string and saves it.
 */
using System;
using System.IO;
using Cobainsoft.Windows.Forms;
using Evmenia.DranoNo.Windows.Entities;

namespace Evmenia.DranoNo.Windows.Reports.WLB
{
    /// <summary>
    /// Subclasses supply only constants and ReBuildForm. The settings members below are shared and
    /// keyed by Code, so each subclass needs a distinct Code that matches its key in the setting
    /// JSON.
    /// </summary>
    public abstract class WlbBase
    {
        /// <summary>
        /// Must equal the string CreateInstance maps to this subclass, since it is also the
        /// property name of this carrier's entry in the options JSON.
        /// </summary>
        public abstract string Code { get; }
        public abstract string Name { get; }
        /// <summary>
        /// Only a template file name (.frx) is returned, with no directory.
        /// </summary>
        public abstract string ReportFile { get; }

        /// <summary>
        /// WlbUC and WlbYTO fill fields of the passed form and return that same instance, so
        /// callers may use either the argument or the result.
        /// </summary>
        public abstract ExpressMessage ReBuildForm(ExpressMessage form);


        /// <summary>
        /// Matching is exact and case-sensitive: "zto", an empty string or a null code all fall
        /// through to the null return, so callers must null-check the result.
        /// </summary>
        public static WlbBase CreateInstance(string code)
        {
            switch (code)
            {
                case "ZTO":
                    return new WlbZTO();
                case "YTO":
                    return new WlbYTO();
                case "STO":
                    return new WlbSTO();
                case "QFKD":
                    return new WlbQFKD();
                case "FAST":
                    return new WlbFAST();
                case "TTKDEX":
                    return new WlbTTKDEX();
                case "HTKY":
                    return new WlbHTKY();
                case "EMS":
                    return new WlbEMS();
                case "EYB":
                    return new WlbEYB();
                case "UC":
                    return new WlbUC();
                case "POSTB":
                    return new WlbPOSTB();
                case "ZJS":
                    return new WlbZJS();
                case "SF":
                    return new WlbSF();
                case "GTO":
                    return new WlbGTO();
                case "YUNDA":
                    return new WlbYUNDA();
            }

            return null;
        }
        /// <summary>
        /// 对接物流宝各物流公司的参数选项
        /// </summary>
        private Jayrock.Json.JsonObject options = null;
        /// <summary>
        /// Parses the whole setting string on first access and caches only this carrier's
        /// sub-object. If the setting is empty, lacks this Code, or the entry is not a JSON object,
        /// the cache stays null and the next access parses again. Parse errors are logged and yield
        /// null.
        /// </summary>
        public Jayrock.Json.JsonObject Options
        {
            get
            {
                if (options == null && !string.IsNullOrEmpty(UserSetting.WlbELogisticsOption))
                {
                    Jayrock.Json.JsonObject obj = new Jayrock.Json.JsonObject();
                    try
                    {
                        obj.Import(new Jayrock.Json.JsonTextReader(new StringReader(UserSetting.WlbELogisticsOption)));
                        if (obj.Contains(this.Code))
                        {
                            // The as cast yields null when the entry is a string or number rather
                            // than an object.
                            options = obj[this.Code] as Jayrock.Json.JsonObject;
                        }
                    }
                    catch (Exception ex)
                    {
                        Utility.WriteLine(ex.ToString());
                    }
                }

                return options;
            }
            set
            {
                options = value;
            }
        }

        /// <summary>
        /// Null means not read yet; once a true or false is cached, later reads skip parsing.
        /// </summary>
        private bool? uniformIdentity = null;
        /// <summary>
        /// 是否交由接入方做统一标识
        /// </summary>
        public bool UniformIdentity
        {
            get
            {
                if (uniformIdentity.HasValue)
                {
                    return uniformIdentity.Value;
                }

                if (!string.IsNullOrEmpty(UserSetting.WlbELogisticsOption))
                {
                    Jayrock.Json.JsonObject obj = new Jayrock.Json.JsonObject();
                    try
                    {
                        obj.Import(new Jayrock.Json.JsonTextReader(new StringReader(UserSetting.WlbELogisticsOption)));
                        // The flag sits at the top level of the same JSON, beside the carrier
                        // entries, not inside this carrier's options.
                        if (obj.Contains("UniformIdentity"))
                        {
                            // bool.Parse accepts only "true" or "false" in any letter case. Any
                            // other value throws, is caught and logged, and the getter returns
                            // false without caching, so the next read parses again.
                            uniformIdentity = bool.Parse(obj["UniformIdentity"].ToString());
                            return uniformIdentity.Value;
                        }
                    }
                    catch (Exception ex)
                    {
                        Utility.WriteLine(ex.ToString());
                    }
                }

                // False is also returned uncached when the setting is empty or the key is absent.
                return false;
            }
        }

        /// <summary>
        /// Reads through Options, so it triggers the lazy parse. Returns null when this carrier has
        /// no options or no DefaultServiceType key, and otherwise stringifies the value whatever
        /// its JSON type.
        /// </summary>
        public string DefaultServiceType
        {
            get
            {
                if (this.Options != null)
                {
                    if (this.Options.Contains("DefaultServiceType"))
                    {
                        return this.Options["DefaultServiceType"].ToString();
                    }
                }

                return null;
            }
        }

        /// <summary>
        /// Updates the cached options first. It then re-reads the full setting JSON, replaces this
        /// carrier's entry with the cached object and saves the result, so other carriers' entries
        /// and UniformIdentity are kept.
        /// </summary>
        public void SetDefaultServiceType(string type)
        {
            if (this.Options == null)
            {
                // Assigning through the property fills the cache, so later Options reads return
                // this object without parsing.
                this.Options = new Jayrock.Json.JsonObject();
            }

            this.Options.Put("DefaultServiceType", type);

            Jayrock.Json.JsonObject j_obj = new Jayrock.Json.JsonObject();
            try
            {
                if (!string.IsNullOrEmpty(UserSetting.WlbELogisticsOption))
                {
                    j_obj.Import(new Jayrock.Json.JsonTextReader(new StringReader(UserSetting.WlbELogisticsOption)));
                }
                // The whole entry for this Code is replaced, so any stored keys that are missing
                // from the cached Options are dropped.
                j_obj.Put(this.Code, this.Options);

                // The in-memory setting is updated before saving, so later parses see the new text
                // even if the save throws.
                UserSetting.WlbELogisticsOption = j_obj.ToString();

                UserSetting.SaveSettingValue("WlbELogisticsOption", UserSetting.WlbELogisticsOption);
            }
            catch (Exception ex)
            {
                // If the stored setting fails to parse, the cached Options still holds the new
                // type but nothing is written or saved.
                Utility.WriteLine(ex.ToString());
            }
        }
    }

    /// <summary>
    /// Renders Code39 images in two passes from one control, so properties set for the big image
    /// carry into the small one unless they are reassigned.
    /// </summary>
    public class WlbUC : WlbBase
    {
        public override string Code
        {
            get
            {
                return "UC";
            }
        }

        public override string Name
        {
            get
            {
                return "优速快递";
            }
        }

        public override string ReportFile
        {
            get
            {
                return "rptExpressUc.frx";
            }
        }

        public override ExpressMessage ReBuildForm(ExpressMessage form)
        {
            // Overwrites any Extend1 the caller set with the same fixed label on every UC form.
            form.Extend1 = "标准快递";

            BarcodeControl bc = new BarcodeControl();
            bc.Data = form.ExpressCode;
            bc.BarcodeType = BarcodeType.Code39;
            bc.HorizontalAlignment = BarcodeHorizontalAlignment.Center;
            // Set to throw on an ExpressCode the symbology cannot encode, so the exception leaves
            // ReBuildForm before either image is assigned.
            bc.InvalidDataAction = InvalidDataAction.Throw;
            bc.Caption = null;
            bc.CopyRight = null;
            bc.ShowCode39StartStop = true;
            bc.Font = new System.Drawing.Font("Arial", 10.0F, System.Drawing.GraphicsUnit.Point);
            bc.Size = new System.Drawing.Size(250, 80);
            // The bitmap matches the control size, and the drawing rectangle takes only the client
            // area's width and height at origin 0,0, so the barcode fills the bitmap.
            using (System.Drawing.Bitmap bm1 = new System.Drawing.Bitmap(bc.Size.Width, bc.Size.Height))
            {
                System.Drawing.Graphics drawingGraphics = System.Drawing.Graphics.FromImage(bm1);
                System.Drawing.Rectangle rc1 = bc.ClientRectangle;
                rc1 = new System.Drawing.Rectangle(0, 0, rc1.Width, rc1.Height);
                bc.Draw(drawingGraphics, rc1, System.Drawing.GraphicsUnit.Inch, 0.01f, 0, null);

                // Bitmap2Byte runs inside the using block, before the bitmap is disposed.
                form.BarcodeBig = Utility.Bitmap2Byte(bm1);
            }

            // The second pass reuses the control: data, type and alignment stay. The font shrinks
            // from 10pt to 8pt, the text moves below the bars and the size drops from 250x80 to
            // 240x40.
            bc.Font = new System.Drawing.Font("Arial", 8.0F, System.Drawing.GraphicsUnit.Point);
            bc.TextPosition = BarcodeTextPosition.Bottom;
            bc.Size = new System.Drawing.Size(240, 40);
            using (System.Drawing.Bitmap bm1 = new System.Drawing.Bitmap(bc.Size.Width, bc.Size.Height))
            {
                System.Drawing.Graphics drawingGraphics = System.Drawing.Graphics.FromImage(bm1);
                System.Drawing.Rectangle rc1 = bc.ClientRectangle;
                rc1 = new System.Drawing.Rectangle(0, 0, rc1.Width, rc1.Height);
                bc.Draw(drawingGraphics, rc1, System.Drawing.GraphicsUnit.Inch, 0.01f, 0, null);

                form.BarcodeSmall = Utility.Bitmap2Byte(bm1);
            }


            return form;
        }
    }

    /// <summary>
    /// Uses the same two-pass rendering as WlbUC, but with Code128, no change to Extend1, and sizes
    /// 450x66 then 250x50.
    /// </summary>
    public class WlbYTO : WlbBase
    {
        public override string Code
        {
            get
            {
                return "YTO";
            }
        }

        public override string Name
        {
            get
            {
                return "圆通速递";
            }
        }

        public override string ReportFile
        {
            get
            {
                return "rptExpressYto.frx";
            }
        }

        public override ExpressMessage ReBuildForm(ExpressMessage form)
        {
            BarcodeControl bc = new BarcodeControl();
            bc.Data = form.ExpressCode;
            bc.BarcodeType = BarcodeType.Code128;
            bc.HorizontalAlignment = BarcodeHorizontalAlignment.Center;
            bc.InvalidDataAction = InvalidDataAction.Throw;
            bc.Caption = null;
            bc.CopyRight = null;
            bc.ShowCode39StartStop = true;
            bc.Font = new System.Drawing.Font("Arial", 10.0F, System.Drawing.GraphicsUnit.Point);
            bc.Size = new System.Drawing.Size(450, 66);
            using (System.Drawing.Bitmap bm1 = new System.Drawing.Bitmap(bc.Size.Width, bc.Size.Height))
            {
                System.Drawing.Graphics drawingGraphics = System.Drawing.Graphics.FromImage(bm1);
                System.Drawing.Rectangle rc1 = bc.ClientRectangle;
                rc1 = new System.Drawing.Rectangle(0, 0, rc1.Width, rc1.Height);
                bc.Draw(drawingGraphics, rc1, System.Drawing.GraphicsUnit.Inch, 0.01f, 0, null);

                form.BarcodeBig = Utility.Bitmap2Byte(bm1);
            }

            // Only font and size change for the small image; TextPosition keeps whatever value the
            // control had for the big one.
            bc.Font = new System.Drawing.Font("Arial", 8.0F, System.Drawing.GraphicsUnit.Point);
            bc.Size = new System.Drawing.Size(250, 50);
            using (System.Drawing.Bitmap bm1 = new System.Drawing.Bitmap(bc.Size.Width, bc.Size.Height))
            {
                System.Drawing.Graphics drawingGraphics = System.Drawing.Graphics.FromImage(bm1);
                System.Drawing.Rectangle rc1 = bc.ClientRectangle;
                rc1 = new System.Drawing.Rectangle(0, 0, rc1.Width, rc1.Height);
                bc.Draw(drawingGraphics, rc1, System.Drawing.GraphicsUnit.Inch, 0.01f, 0, null);

                form.BarcodeSmall = Utility.Bitmap2Byte(bm1);
            }


            return form;
        }
    }
}
