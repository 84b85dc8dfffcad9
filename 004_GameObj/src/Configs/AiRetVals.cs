/*
 * Byte result codes shared by the AI event, action, item and policy Execute methods; MAX is one
 * above the largest code.
 */
namespace GameObj.Configs
{
    //AI返回值
    public class AiRetVals
    {
        //无额外返回
        public const byte CONTINUE = 0;
        //终止当前事件
        public const byte BREAK_ACTION = 0x01;
        //事件始终返回到最近事件调用
        public const byte BREAK_ACTION_REDOEVENT = 0x02;
        //终止当前AI
        public const byte BREAK_AI = 0x03;

        public const byte MAX = 4;
    }
}
