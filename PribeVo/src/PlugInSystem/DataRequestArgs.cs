/*
 * Carries the Type a plug-in asks for when it raises its DataRequest event; the data answering
 * that request comes back through IPlugIn.SetData, and DataType stays null unless set.
 */
using System;

namespace PribeVo.PlugInSystem
{
    public class DataRequestArgs: EventArgs
    {
        private Type m_Type;
        public Type DataType
        {
            get
            {
                return m_Type;
            }
            set
            {
                m_Type = value;
            }
        }

        public DataRequestArgs()
        {
            
        }

        public DataRequestArgs(Type type)
            : this()
        {
            m_Type = type;
        }
        

    }
}
