/*
 * Builds push notifications and messages with the Push.Xg PushService and sends them to one
 * account, one device token, a tag group or all devices, and passes on the service's tag, status
 * and device-count queries. The constructor creates one PushService from the static access id and
 * key, and every method goes through it and returns the JObject it gives back. The two methods
 * with many string parameters put business fields into the message's Custom dictionary for the
 * receiving app. The other push methods send fixed text to the static TOKEN, a fixed account or
 * all devices.
 */
using System;
using System.Collections.Generic;
using Newtonsoft.Json;
using System.Security.Cryptography;
using Push.Xg;
using Newtonsoft.Json.Linq;
using AndroidSevice.Model;
using AndroidSevice.Common;

namespace AndroidSevice.DAL
{
    /// <summary>
    /// IOS自定义推送
    /// </summary>
    public class IosPushHelper
    {
        //应用相关参数
        private static long accessId = 0;
        /// <summary>
        /// Used with accessId when the constructor builds the PushService; both are static, so
        /// every instance gets the same credentials.
        /// </summary>
        private static string seceretKey = "YOUR_SECRET_KEY";
        //设备相关参数
        private static string TOKEN = "YOUR_DEVICE_TOKEN";
        private Message demoMessageNotification;
        private Message demoMessageNotificationIntent;
        /// <summary>
        /// Set once in the constructor and used by every method, so all calls from one instance go
        /// through this one client.
        /// </summary>
        private PushService pushService;

        /// <summary>
        /// 跨平台的推送类
        /// </summary>
        public IosPushHelper()
        {
            this.pushService = new PushService(accessId, seceretKey);
        }
        
        /*************************设备Tag相关操作接口***********************/
        public JObject DemoQueryTags()
        {
            return this.pushService.QueryTags();
        }

        public JObject DemoPushTags()
        {
            // The two tags are joined with "OR", so a device needs only one of them to be
            // targeted.
            List<String> tagList = new List<String>();
            tagList.Add("xgtag");
            tagList.Add("xgtag2");
            return pushService.PushTags(PushService.DEVICE_ANDROID,
                    tagList, "OR", demoMessageNotification);
        }

        /*************************消息推送相关操作接口***********************/
        /// <summary>
        /// 给账号推送
        /// </summary>
        /// <returns></returns>
        public JObject DemoPushSingleAccount(string page,string DbName,string EditionName,string IsBusiness, string BillType, string BillTypeID, string BillNumberID, string BTypeID,string BillTypeName,string accountt,string sigletitle,string siglecontent)
        {
            Message message = null;
            message = new Message();
            message.Type = Message.TYPE_NOTIFICATION;
            Style style = new Style(1);
            // Replaces the Style built on the line before, so only this five-argument style is
            // attached to the message.
            style = new Style(3, 1, 1, 1, 0);
            message.Title = sigletitle;
            message.Content = siglecontent;
            message.Style = style;
            // The window runs from 0:00 to 23:59, which covers the whole day, so delivery is not
            // held back by time of day.
            TimeInterval timeInterval = new TimeInterval(0, 0, 23, 59);
            message.AddAcceptTime(timeInterval);
            ClickAction action = new ClickAction();
            action.ActionType = ClickAction.TYPE_ACTIVITY;
            // Tapping the notification opens this fixed activity name, whatever page is given.
            action.Activity = "com.example.demoapp";
            message.Action = action;

            //自定义跳转模块
            Dictionary<string, object> custom = new Dictionary<string, object>();
            custom.Add("page", page);
            custom.Add("DbName", DbName);
            custom.Add("EditionName", EditionName);
            custom.Add("IsBusiness", IsBusiness);
            custom.Add("BillType", BillType);
            custom.Add("BillTypeID", BillTypeID);
            custom.Add("BillNumberID", BillNumberID);
            custom.Add("BTypeID", BTypeID);    
            custom.Add("BillTypeName", BillTypeName);    
            message.Custom = custom;

            // Sent with DEVICE_ANDROID to the single account named by accountt, with no iOS
            // environment argument.
            return pushService.PushSingleAccount(PushService.DEVICE_ANDROID, accountt, message);
        }
    
        /// <summary>
        /// 发送IOS单设备推送
        /// </summary>
        /// <returns></returns>
        public JObject DemoPushSingleDeviceIOS(string page, string DbName, string EditionName, string IsBusiness, string BillType, string BillTypeID, string BillNumberID, string BTypeID, string BillTypeName, string accountt, string sigletitle, string siglecontent)
        {
            MessageIOS message = null;
            message = new MessageIOS();
            // page picks the alert text. For "wfk" the title and amount are both shown: title "A"
            // and content "100" give "【移动审核】A\n金额:100". "kcjm" and "kcsjm" give the same text with
            // only the amount. Any other page leaves AlertStr unset.
            if (page == "wfk")
                message.AlertStr = "【移动审核】" + sigletitle + "\n金额:" + siglecontent;
            else if (page == "kcjm") 
                message.AlertStr = "【移动审核】金额:" + siglecontent ;
            else if (page == "kcsjm") 
                message.AlertStr = "【移动审核】金额:" + siglecontent;
            // Clears the object form of the alert, so the string set above is the only alert text
            // given here.
            message.AlertObj = null;

            message.Badge = 1; //这个属性是角标数据

            //苹果内置这几个铃声,applepay,calladd,call,call110, call119,call120,callcard_in,callcard_out;  
            message.Sound = "applepay";
            TimeInterval timeInterval = new TimeInterval(0, 0, 23, 59);
            message.AddAcceptTime(timeInterval);

            //自定义跳转模块
            Dictionary<string, object> custom = new Dictionary<string, object>();
            custom.Add("page", page);
            custom.Add("DbName", DbName);
            custom.Add("EditionName", EditionName);
            custom.Add("IsBusiness", IsBusiness);
            custom.Add("BillType", BillType);
            custom.Add("BillTypeID", BillTypeID);
            custom.Add("BillNumberID", BillNumberID);
            custom.Add("BTypeID", BTypeID);
            custom.Add("BillTypeName", BillTypeName);
            message.Custom = custom;

            // Writes the message JSON to the console before it is sent.
            Console.Write(message.ToJson());
            // Sent with DEVICE_IOS to the account in the production iOS environment, unlike the
            // fixed test methods below, which use IOSENV_DEV.
            return this.pushService.PushSingleAccount(PushService.DEVICE_IOS, accountt, message,PushService.IOSENV_PROD);
        }

        public JObject DemoPushSingleDeviceMessage()
        {
            Message message = new Message();
            message.Title = "XGIMTEST";
            message.Content = "这条是消息的Content";
            // TYPE_MESSAGE sends a message rather than the TYPE_NOTIFICATION used in the account
            // push.
            message.Type = Message.TYPE_MESSAGE;
            return this.pushService
                    .PushSingleDevice(TOKEN, message);
        }

        //第三种  用tocken推送
        public JObject DemoPushSingleDeviceNotification()
        {
            return this.pushService
                    .PushSingleDevice(TOKEN, this.demoMessageNotification);
        }

        public JObject DemoPushSingleDeviceIOS()
        {
            MessageIOS message = new MessageIOS();
            message.AlertStr = "测试安卓cs";

            message.Badge = 1;

            //苹果内置这几个铃声,applepay,calladd,call,call110, call119,call120,callcard_in,callcard_out;  
            message.Sound = "applepay";
            TimeInterval timeInterval = new TimeInterval(0, 0, 23, 59);
            message.AddAcceptTime(timeInterval);

            Dictionary<string, object> custom = new Dictionary<string, object>();
            custom.Add("key1", "value1");
            // Custom values may mix types; here one is a string and one an int.
            custom.Add("key2", 2);
            message.Custom = custom;

            return this.pushService.PushSingleDevice(TOKEN, message, PushService.IOSENV_DEV);
        }

        public JObject DemoPushSingleDeviceNotificationIntent()
        {
            return this.pushService
                    .PushSingleDevice(TOKEN, this.demoMessageNotificationIntent);
        }

        public JObject DemoPushSingleAccountIOS()
        {
            MessageIOS message = new MessageIOS();
            message.AlertStr = "测试安卓cs";
            message.Badge = 1;
            message.Sound = "applepay"; 
            TimeInterval timeInterval = new TimeInterval(0, 0, 23, 59);
            message.AddAcceptTime(timeInterval);
            Dictionary<string, object> custom = new Dictionary<string, object>();
            custom.Add("key1", "value1");
            custom.Add("key2", 2);
            message.Custom = custom;
            return this.pushService
                    .PushSingleAccount(PushService.DEVICE_IOS, "xgtag", message, PushService.IOSENV_DEV);
        }

        public JObject DemoPushMessageAllDevice()
        {
            Message message = new Message();
            message.Title = "XGIMTEST";
            message.Content = "的答复可能会发生了肯定是看";
            message.Type = Message.TYPE_MESSAGE;
            // DEVICE_ALL sends to every registered device, of all platforms.
            return this.pushService.PushAllDevice(PushService.DEVICE_ALL, message);
        }

        public JObject DemoPushNotificationAllDevice()
        {
            return this.pushService.PushAllDevice(PushService.DEVICE_ALL,
                    this.demoMessageNotification);
        }

        /*************************信息查询相关操作接口***********************/
        public JObject DemoQueryPushStatus(string pushId)
        {
            List<String> pushIdList = new List<String>();
            // QueryPushStatus takes a list, so the single id is wrapped in a one-element list.
            pushIdList.Add(pushId);
            return pushService.QueryPushStatus(pushIdList);
        }

        public JObject DemoQueryDeviceCount()
        {
            return this.pushService.QueryDeviceCount();
        }

        public JObject DemoCancelTimingPush()
        {
            // Cancels one fixed push id, not one given by the caller.
            return this.pushService.CancelTimingPush("14910298327115621772");
        }
    }
}
