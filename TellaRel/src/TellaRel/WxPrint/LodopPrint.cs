/*
 * Runs caller-supplied C# statements: BuildCode wraps the text as the body of void method T in
 * class TellaRel.WxPrint.C. Execute compiles that source into an in-memory assembly that
 * references Interop.Lodop.dll from the application folder, logs the generated source under the
 * sheet id, then invokes T. Compile errors are shown one message each, and the method returns
 * null.
 */
using Microsoft.CSharp;
using System;
using System.CodeDom.Compiler;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using System.Reflection;
using PriroVex;
using TellaRel.App_Code;

namespace TellaRel.WxPrint
{
    public class LodopPrint
    {
        public static object Execute(string code, string SheetId)
        {
            CSharpCodeProvider provider = new CSharpCodeProvider();
            ICodeCompiler comp = provider.CreateCompiler();
            CompilerParameters cp = new CompilerParameters();
            // Besides the compiler's default references, only this assembly is added, so the
            // inserted code cannot use this application's own types.
            cp.ReferencedAssemblies.Add(AppDomain.CurrentDomain.BaseDirectory + "Interop.Lodop.dll");
            cp.GenerateExecutable = false; ;
            cp.GenerateInMemory = true;


            var CompilerCode = BuildCode(code);

            LogRecorder.AddInvoicePrintLog(SheetId, CompilerCode);

            CompilerResults cr = provider.CompileAssemblyFromSource(cp, CompilerCode);
            if (cr.Errors.HasErrors)
            {
                foreach (CompilerError item in cr.Errors)
                {
                    MessageHelper.ShowError("错误行号：" + item.Line + ",错误描述：" + item.ErrorText);
                }
                return null;
            }
            //获取已编译的程序集 
            Assembly compiledAssembly = cr.CompiledAssembly;
            if (compiledAssembly != null)
            {
                // The type and method names must match what BuildCode writes; because T is void,
                // Invoke returns null, so a successful run also returns null.
                object instance = compiledAssembly.CreateInstance("TellaRel.WxPrint.C");
                var T = instance.GetType().GetMethod("T").Invoke(instance, null);
                return T;
            }
            return null;
        }

        /// <summary>
        /// The inserted text must be statements valid in a void method body with only System and
        /// System.Collections.Generic imported; it is inserted as-is, so its own braces and syntax
        /// decide whether the source compiles.
        /// </summary>
        public static string BuildCode(string code)
        {
            var strTypeCode = new StringBuilder();
            strTypeCode.Append("using System;");
            strTypeCode.Append(Environment.NewLine);
            strTypeCode.Append("using System.Collections.Generic;");
            strTypeCode.Append(Environment.NewLine);
            strTypeCode.Append("namespace TellaRel.WxPrint");
            strTypeCode.Append(Environment.NewLine);
            strTypeCode.Append("{");
            strTypeCode.Append(Environment.NewLine);
            strTypeCode.Append("   public class C");
            strTypeCode.Append(Environment.NewLine);
            strTypeCode.Append("   {");
            strTypeCode.Append(Environment.NewLine);
            strTypeCode.Append("       public void T()");
            strTypeCode.Append(Environment.NewLine);
            strTypeCode.Append("       {");
            strTypeCode.Append(Environment.NewLine);
            strTypeCode.Append(code);// 此处插入代码  
            strTypeCode.Append(Environment.NewLine);
            strTypeCode.Append("       }");
            strTypeCode.Append(Environment.NewLine);
            strTypeCode.Append("    }");
            strTypeCode.Append(Environment.NewLine);
            strTypeCode.Append("}");
            strTypeCode.Append(Environment.NewLine);


            return strTypeCode.ToString();
        }
    }
}
