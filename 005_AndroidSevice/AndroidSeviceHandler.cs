/*
 * Serves reflective calls into the data access assembly over HTTP. ProcessRequest hands the
 * request's parameters to Invoke, which finds the class with FindClass and picks an overload the
 * request can fill. It builds each argument through Argument and Convert, calls the method, and
 * turns the return value and any ref or out values into JSON. Any exception, including one thrown
 * inside the called method, becomes a 500 reply carrying only its message.
 */
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Web;
using Maticsoft.DBUtility;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace AndroidSevice
{
    /// <summary>
    /// AndroidSevice.ashx: 调用数据访问层。请求参数 class、method 及方法的各参数(按名称);
    /// DbHelperSQL 参数由配置的连接字符串创建, 模型等复杂参数为 JSON。
    /// 返回 JSON: {"result":..., "ref":{...}}, 出错时 {"error":"..."}。
    /// </summary>
    public class AndroidSeviceHandler : IHttpHandler
    {
        public bool IsReusable
        {
            get { return true; }
        }

        public void ProcessRequest(HttpContext context)
        {
            context.Response.ContentType = "application/json";
            context.Response.ContentEncoding = System.Text.Encoding.UTF8;
            JObject answer;
            try
            {
                // Request.Params merges query string, form fields, cookies and server variables,
                // so an argument can come from any of them.
                answer = Invoke(context.Request.Params);
            }
            catch (Exception ex)
            {
                while (ex is TargetInvocationException && ex.InnerException != null) ex = ex.InnerException;
                // The loop above peels off the wrappers that MethodInfo.Invoke adds, so the
                // message sent is the one the called method threw.
                context.Response.StatusCode = 500;
                answer = new JObject(new JProperty("error", ex.Message));
            }
            context.Response.Write(answer.ToString(Formatting.None));
        }

        /// <summary>按名称找到数据访问类与方法, 转换参数并调用</summary>
        public static JObject Invoke(NameValueCollection request)
        {
            string className = request["class"];
            string methodName = request["method"];
            Type type = FindClass(className);
            if (type == null) throw new ArgumentException("class not found: " + className);

            // Names match case-sensitively among methods declared on the class itself. Overloads
            // the request cannot fill are dropped and the one with most parameters wins: with M(a)
            // and M(a, b), a request carrying a and b calls M(a, b), and one carrying only a calls
            // M(a).
            MethodInfo method = type.GetMethods(BindingFlags.Public | BindingFlags.Instance | BindingFlags.Static | BindingFlags.DeclaredOnly)
                .Where(m => m.Name == methodName && m.GetParameters().All(p => Supplied(p, request)))
                .OrderByDescending(m => m.GetParameters().Length)
                .FirstOrDefault();
            if (method == null) throw new ArgumentException("method not found or parameters missing: " + className + "." + methodName);

            ParameterInfo[] parameters = method.GetParameters();
            object[] args = new object[parameters.Length];
            for (int i = 0; i < parameters.Length; i++)
                args[i] = Argument(parameters[i], request);

            // Instance methods run on a fresh object made with the parameterless constructor, one
            // per request.
            object target = method.IsStatic ? null : Activator.CreateInstance(type);
            object result = method.Invoke(target, args);

            JObject answer = new JObject(new JProperty("result", result == null ? JValue.CreateNull() : JToken.FromObject(result)));
            JObject refs = new JObject();
            // MethodInfo.Invoke writes ref and out results back into args, which is why they are
            // read from there after the call.
            for (int i = 0; i < parameters.Length; i++)
                if (parameters[i].ParameterType.IsByRef)
                    refs[parameters[i].Name] = args[i] == null ? JValue.CreateNull() : JToken.FromObject(args[i]);
            if (refs.Count > 0) answer["ref"] = refs;
            return answer;
        }

        private static Type FindClass(string name)
        {
            if (string.IsNullOrEmpty(name)) return null;
            Assembly dal = typeof(AndroidSevice.DAL.AType).Assembly;
            // A match on full name or in the DAL namespace is preferred over a bare name match
            // elsewhere in the assembly; Type.IsPublic is false for nested types, so those are
            // never found.
            return dal.GetTypes().FirstOrDefault(t => t.IsPublic && (t.FullName == name || t.FullName == "AndroidSevice.DAL." + name))
                ?? dal.GetTypes().FirstOrDefault(t => t.IsPublic && t.Name == name);
        }

        private static Type ElementType(ParameterInfo p)
        {
            return p.ParameterType.IsByRef ? p.ParameterType.GetElementType() : p.ParameterType;
        }

        private static bool Supplied(ParameterInfo p, NameValueCollection request)
        {
            return ElementType(p) == typeof(DbHelperSQL) || p.IsOut || p.ParameterType.IsByRef || p.IsOptional || request[p.Name] != null;
        }

        private static object Argument(ParameterInfo p, NameValueCollection request)
        {
            Type type = ElementType(p);
            if (type == typeof(DbHelperSQL)) return new DbHelperSQL();
            string text = request[p.Name];
            // A missing non-optional value becomes the type's default, 0 for an int and null for a
            // string or a model.
            if (text == null)
                return p.IsOptional && !p.ParameterType.IsByRef ? p.DefaultValue : (type.IsValueType ? Activator.CreateInstance(type) : null);
            return Convert(text, type);
        }

        /// <summary>请求中的文本转为参数类型: 数字、布尔、日期按不变区域性, 字节数组为 Base64, 其余为 JSON</summary>
        public static object Convert(string text, Type type)
        {
            Type underlying = Nullable.GetUnderlyingType(type);
            if (underlying != null) return text == "" ? null : Convert(text, underlying);
            if (type == typeof(string) || type == typeof(object)) return text;
            if (type.IsEnum) return Enum.Parse(type, text, true);
            if (type == typeof(byte[])) return System.Convert.FromBase64String(text);
            // The invariant culture makes 3.5 parse the same under any server locale; an empty
            // string for a non-nullable number throws, and ProcessRequest turns that into a 500.
            if (type.IsPrimitive || type == typeof(decimal) || type == typeof(DateTime))
                return System.Convert.ChangeType(text, type, CultureInfo.InvariantCulture);
            return JsonConvert.DeserializeObject(text, type);
        }
    }
}
