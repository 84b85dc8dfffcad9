using System.Collections.Generic;

namespace CoreSystem.Basis
{
	public class UniqueId
	{
		protected List<int> m_IdPool = new List<int>();
		protected int		m_currentId = 0;
		protected int		m_LoopIndex = 0;	// Status of one or more times loop
		
		public virtual int Generate ()
		{
			if (m_LoopIndex == 0)
			{
				m_currentId = GenerateImpl();	
			} else
			{
				int newID;	
		
				// After a wrap, retry until the value is not held in the pool.
				do
				{	
					newID = GenerateImpl();
						
					m_currentId = newID;	
					
				}while(m_IdPool.Contains(newID));
				
				m_IdPool.Add(m_currentId);
			}
			
			return	m_currentId;
		}
		
		public	virtual	bool	Collect (int id)
		{
			return	m_IdPool.Remove (id);
		}
		
		protected	virtual	int GenerateImpl ()
		{
			m_currentId ++;
			// Zero is reached only after wrapping past int.MaxValue through the negatives; it is
			// skipped and never issued.
			if (m_currentId == 0)
			{
				m_currentId ++;
				m_LoopIndex ++;	// Loop Count If loop equal 0 so we need many times to Generate a new  int Id. 
			}
			
			return m_currentId;	
		}

		public static int	TimeId ()
		{
			return	System.DateTime.Now.ToString().GetHashCode();;	
		}
	}
}
