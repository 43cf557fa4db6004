using System.Runtime.CompilerServices;

// 测试项目可取用内部资源（Resources.db2）
[assembly: InternalsVisibleTo("Tests")]
