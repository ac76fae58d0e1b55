namespace MLM.Entities
{
    /// <summary>
    /// Json de respuesta cuando sucede algún error en peticiones que tienen
    /// contenido en el Body.
    /// </summary>
    public class ResponseBadRequest
    {
        /// <summary>
        /// Estatus me permite saber si hubo algún error
        /// </summary>
        public bool Error { get; set; }
        /// <summary>
        /// De producida la petición este Message contiene un mensaje entrgado por 
        /// la API.
        /// </summary>
        public string? Message { get; set; }
    }

    /// <summary>
    /// The lower-case names give the payload shape, and error has the opposite sense of IsSuccess
    /// in JsonResultModel, so test each accordingly.
    /// </summary>
    public class ResponseModel<T>
    {
        public T data { get; set; }
        public bool error { get; set; }
        public string message { get; set; }
    }
}
