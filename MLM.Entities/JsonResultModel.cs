/*
 * Generic result wrapper that holds a success flag, a message and a payload of any type T.
 */
namespace MLM.Entities
{
    public class JsonResultModel<T>
    {
        public bool IsSuccess { get; set; }
        public string Message { get; set; }

        public T Data { get; set; }
    }
}
