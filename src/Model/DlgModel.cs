// DlgModel.cs
//
// DtuSettingBasic.cs and DtuSettingProvider.cs import DTUCon.Src.Model.DlgModel. The setting
// sections they use (DtuSettingBasicTeiki ..., DtuSettingProviderAp ...) live in
// DTUCon.Src.Model, because RmtMailParamSet.cs names them without that import, and Validater
// lives in DTUCon.Src.Util, the only imported namespace of FormEditBasicKeiho.cs that can hold
// it. This declaration keeps the namespace, and so those imports, valid.
namespace DTUCon.Src.Model.DlgModel
{
}
