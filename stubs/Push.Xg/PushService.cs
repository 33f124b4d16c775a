// Stand-in for the outside push client Push.Xg, whose server cannot be reached from here.
// It sends nothing over the network: each call answers as the push server answers an accepted
// request ({"ret_code":0,...}) and carries, under "request", what it was asked to push, so the
// caller's message can be read back. Only the members the DAL calls are here.
using System.Collections.Generic;
using Newtonsoft.Json.Linq;

namespace Push.Xg
{
    public class TimeInterval
    {
        public int StartHour, StartMin, EndHour, EndMin;

        public TimeInterval(int startHour, int startMin, int endHour, int endMin)
        {
            StartHour = startHour; StartMin = startMin; EndHour = endHour; EndMin = endMin;
        }

        public JObject ToJObject()
        {
            return new JObject(new JProperty("start", new JObject(new JProperty("hour", StartHour.ToString()), new JProperty("min", StartMin.ToString()))),
                new JProperty("end", new JObject(new JProperty("hour", EndHour.ToString()), new JProperty("min", EndMin.ToString()))));
        }
    }

    public class Style
    {
        public int BuilderId, Ring, Vibrate, Clearable, NId;

        public Style(int builderId) : this(builderId, 0, 0, 1, 0) { }

        public Style(int builderId, int ring, int vibrate, int clearable, int nId)
        {
            BuilderId = builderId; Ring = ring; Vibrate = vibrate; Clearable = clearable; NId = nId;
        }
    }

    public class ClickAction
    {
        public const int TYPE_ACTIVITY = 1;
        public int ActionType { get; set; }
        public string Activity { get; set; }
    }

    public class Message
    {
        public const int TYPE_NOTIFICATION = 1;
        public const int TYPE_MESSAGE = 2;

        public int Type { get; set; }
        public string Title { get; set; }
        public string Content { get; set; }
        public Style Style { get; set; }
        public ClickAction Action { get; set; }
        public Dictionary<string, object> Custom { get; set; }
        public List<TimeInterval> AcceptTimes = new List<TimeInterval>();

        public void AddAcceptTime(TimeInterval time)
        {
            AcceptTimes.Add(time);
        }

        public string ToJson()
        {
            return JObject.FromObject(this).ToString(Newtonsoft.Json.Formatting.None);
        }
    }

    public class MessageIOS
    {
        public string AlertStr { get; set; }
        public object AlertObj { get; set; }
        public int Badge { get; set; }
        public string Sound { get; set; }
        public Dictionary<string, object> Custom { get; set; }
        public List<TimeInterval> AcceptTimes = new List<TimeInterval>();

        public void AddAcceptTime(TimeInterval time)
        {
            AcceptTimes.Add(time);
        }

        public string ToJson()
        {
            JObject aps = new JObject(new JProperty("alert", AlertObj != null ? JToken.FromObject(AlertObj) : AlertStr),
                new JProperty("badge", Badge), new JProperty("sound", Sound));
            JObject json = Custom != null ? JObject.FromObject(Custom) : new JObject();
            json["aps"] = aps;
            return json.ToString(Newtonsoft.Json.Formatting.None);
        }
    }

    public class PushService
    {
        public const int DEVICE_ALL = 0;
        public const int DEVICE_ANDROID = 3;
        public const int DEVICE_IOS = 4;
        public const int IOSENV_PROD = 1;
        public const int IOSENV_DEV = 2;

        private readonly long accessId;

        /// <summary>
        /// secretKey is ignored in this stub, while the real client uses it to authenticate the
        /// requests it sends to the push server.
        /// </summary>
        public PushService(long accessId, string secretKey)
        {
            this.accessId = accessId;
        }

        private JObject Accepted(string api, JObject request, JObject result)
        {
            request["access_id"] = accessId;
            return new JObject(new JProperty("ret_code", 0), new JProperty("api", api),
                new JProperty("request", request), new JProperty("result", result ?? new JObject()));
        }

        private static JToken Body(object message)
        {
            if (message == null) return null;
            return JObject.Parse(message is Message ? ((Message)message).ToJson() : ((MessageIOS)message).ToJson());
        }

        public JObject QueryTags()
        {
            // Always answers zero tags, where the real service lists the tags set for the app.
            return Accepted("tags/query_app_tags", new JObject(), new JObject(new JProperty("total", 0), new JProperty("tags", new JArray())));
        }

        public JObject PushTags(int deviceType, List<string> tagList, string tagsOp, Message message)
        {
            return Accepted("push/tags_device", new JObject(new JProperty("device_type", deviceType), new JProperty("tags_list", new JArray(tagList)),
                new JProperty("tags_op", tagsOp), new JProperty("message", Body(message))), null);
        }

        public JObject PushSingleAccount(int deviceType, string account, Message message)
        {
            return Accepted("push/single_account", new JObject(new JProperty("device_type", deviceType), new JProperty("account", account),
                new JProperty("message", Body(message))), null);
        }

        public JObject PushSingleAccount(int deviceType, string account, MessageIOS message, int environment)
        {
            return Accepted("push/single_account", new JObject(new JProperty("device_type", deviceType), new JProperty("account", account),
                new JProperty("environment", environment), new JProperty("message", Body(message))), null);
        }

        public JObject PushSingleDevice(string deviceToken, Message message)
        {
            return Accepted("push/single_device", new JObject(new JProperty("device_token", deviceToken), new JProperty("message", Body(message))), null);
        }

        public JObject PushSingleDevice(string deviceToken, MessageIOS message, int environment)
        {
            return Accepted("push/single_device", new JObject(new JProperty("device_token", deviceToken), new JProperty("environment", environment),
                new JProperty("message", Body(message))), null);
        }

        public JObject PushAllDevice(int deviceType, Message message)
        {
            return Accepted("push/all_device", new JObject(new JProperty("device_type", deviceType), new JProperty("message", Body(message))), null);
        }

        public JObject QueryPushStatus(List<string> pushIdList)
        {
            JArray list = new JArray();
            foreach (string id in pushIdList) list.Add(new JObject(new JProperty("push_id", id)));
            // Echoes each id back with no status, where the real service reports each push's
            // delivery state.
            return Accepted("push/get_msg_status", new JObject(new JProperty("push_ids", list)), new JObject(new JProperty("list", list)));
        }

        public JObject QueryDeviceCount()
        {
            // Always answers a device count of 0, where the real service counts the app's
            // registered devices.
            return Accepted("application/get_app_device_num", new JObject(), new JObject(new JProperty("device_num", 0)));
        }

        public JObject CancelTimingPush(string pushId)
        {
            return Accepted("push/cancel_timing_task", new JObject(new JProperty("push_id", pushId)), null);
        }
    }
}
