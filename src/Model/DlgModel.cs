// DlgModel.cs
//
// DtuSettingBasic.cs and DtuSettingProvider.cs import this namespace; it holds no types.
namespace DTUCon.Src.Model.DlgModel
{
}
