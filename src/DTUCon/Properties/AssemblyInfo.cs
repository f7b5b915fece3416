using System.Runtime.CompilerServices;

// テストプロジェクトからProgramの共有モデルを使う
[assembly: InternalsVisibleTo("DTUCon.Tests")]
