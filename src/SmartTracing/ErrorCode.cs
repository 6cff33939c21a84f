/*
 * Names four kinds of message, from abnormal behavior to a cancelled mail.
 */
namespace SmartTracing
{
  //依錯誤的種類排序，由0開始
  public enum ErrorCode
  {
    MsgAbnormalBehavior = 0,
    MsgErrorMailSetting,
    MsgFailureSendMail,
    MsgCancelSendMail
  }
}
