/*
 * Runs a singly linked chain of event handlers. Execute invokes this node's delegate with the
 * shared EventParams and the node's own stored parameters, then recurses into the next node, so
 * the chain runs front to back and every node sees the same EventParams.
 */
namespace GameObj.Configs
{
    public class EventCall
    {
        EventCallType method;
        object[] parameters;
        EventCall nextCall;

        public EventCall(EventCallType method, object[] parameters)
        {
            this.method = method;
            this.parameters = parameters;
            nextCall = null;
        }

        public EventCall Next
        {
            set
            {
                nextCall = value;
            }
        }

        public void Execute(EventParams eventParams)
        {
            method(eventParams, parameters);
            if (nextCall != null)
            {
                nextCall.Execute(eventParams);
            }
        }
    }
}
