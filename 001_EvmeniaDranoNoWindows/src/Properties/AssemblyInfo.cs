using System.Runtime.CompilerServices;

// 测试项目直接调用程序内部的类（AppCache、UserSetting 等）
[assembly: InternalsVisibleTo("EnterpriseApps.Tests")]
