#!/usr/bin/env python3
"""Stand-in for the web site that Parse reads, which these machines cannot reach.

A small HTTPS server that builds each page on request from a JSON data file (see sample.json), with
the classes and layout that Parse's XPaths look for:
  /explore/locations/            the countries, in batches behind a "vLP4P" div, one batch a click
  /explore/locations/<c>/        the cities of country number c, as links of class aMwHK
  /explore/locations/<c>/<t>/    the places of city number t, as aMwHK links, in batches as above
  /explore/tags/<tag>/           links to the tag's posts; the next batch comes on a scroll to the bottom;
                                 beside them site links and an <a> button without href
  /p/<code>/                     a post: its author and its place (class O4GlU) when it has one
  /<login>/                      a profile: the bio in a span under div.-vDIg, the site in a.yLUwa

Usage: server.py DATA.json CERT.pem KEY.pem [PORT]
"""
import json
import ssl
import sys
from html import escape
from http.server import BaseHTTPRequestHandler, ThreadingHTTPServer
from urllib.parse import unquote

BATCH = 3

CLICK_MORE = '''<div class="vLP4P">Ещё</div><script>
var rest = %s;
document.querySelector('.vLP4P').onclick = function () {
  document.getElementById('list').insertAdjacentHTML('beforeend', rest.shift());
  if (!rest.length) this.remove();
};</script>'''

SCROLL_MORE = '''<div style="height: 2000px"></div><script>
var rest = %s;
window.onscroll = function () {
  if (rest.length && window.innerHeight + window.scrollY >= document.body.scrollHeight - 10)
    document.getElementById('list').insertAdjacentHTML('beforeend', rest.shift());
};</script>'''

POST = '''<span><section><main><div><div><article><header>
<div></div><div><div><div><h2><a class="FPmhX notranslate nJAzx" href="/%s/">%s</a></h2></div></div>%s</div>
</header></article></div></div></main></section></span>'''


def link(href, text, cls=None):
    return '<a%s href="%s">%s</a>' % (' class="%s"' % cls if cls else '', escape(href), escape(text))


def batched(links, more):
    """The first batch of links in div#list; the rest as a script that adds one batch at a time."""
    chunks = ['\n'.join(links[i:i + BATCH]) for i in range(0, len(links), BATCH)] or ['']
    return '<div id="list">%s</div>%s' % (chunks[0], more % json.dumps(chunks[1:]) if chunks[1:] else '')


def page(data, path):
    """The body of the page at path, or None where the site has no such page."""
    parts = [p for p in unquote(path).split('/') if p]
    countries = list(data['countries'].items())
    if parts[:2] == ['explore', 'locations'] and all(p.isdigit() for p in parts[2:]):
        ids = [int(p) for p in parts[2:]]
        if not ids:
            return batched([link('/explore/locations/%d/' % c, name)
                            for c, (name, _) in enumerate(countries)], CLICK_MORE)
        if ids[0] >= len(countries):
            return None
        name, cities = countries[ids[0]]
        cities = list(cities.items())
        if len(ids) == 1:
            return '<h1>%s</h1>' % escape(name) + '\n'.join(
                link('/explore/locations/%d/%d/' % (ids[0], t), city, 'aMwHK') for t, (city, _) in enumerate(cities))
        if len(ids) == 2 and ids[1] < len(cities):
            city, places = cities[ids[1]]
            return '<h1>%s</h1>' % escape(city) + batched(
                [link('#', place, 'aMwHK') for place in places], CLICK_MORE)
        return None
    if parts[:2] == ['explore', 'tags'] and len(parts) == 3 and parts[2] in data['tags']:
        posts = [link('/p/%s/' % code, code) for code in data['tags'][parts[2]]]
        return '<h1>#%s</h1>%s %s <a role="button">Подписаться</a>' % (escape(parts[2]), link('/', 'Главная'), link('/explore/', 'Интересное')) \
            + batched(posts, SCROLL_MORE)
    if len(parts) == 2 and parts[0] == 'p' and parts[1] in data['posts']:
        post = data['posts'][parts[1]]
        place = '<div>%s</div>' % link('#', post['place'], 'O4GlU') if post.get('place') else ''
        return POST % (escape(post['author']), escape(post['author']), place)
    if len(parts) == 1 and parts[0] in data['accounts']:
        account = data['accounts'][parts[0]]
        bio = '<span>%s</span>' % escape(account['bio']).replace('\n', '<br>') if account.get('bio') else ''
        site = link('http://' + account['site'], account['site'], 'yLUwa') if account.get('site') else ''
        return '<div class="-vDIg"><h1>%s</h1>%s%s</div>' % (escape(parts[0]), bio, site)
    return None


class Handler(BaseHTTPRequestHandler):
    def do_GET(self):
        body = page(self.server.data, self.path.split('?')[0])
        self.send_response(404 if body is None else 200)
        self.send_header('Content-Type', 'text/html; charset=utf-8')
        self.end_headers()
        self.wfile.write(('<!DOCTYPE html><html><head><meta charset="utf-8"><title>Instagram</title></head>'
                          '<body>%s</body></html>' % (body or 'Страница не найдена')).encode('utf-8'))


def main():
    data_file, cert, key = sys.argv[1:4]
    port = int(sys.argv[4]) if len(sys.argv) > 4 else 443
    server = ThreadingHTTPServer(('127.0.0.1', port), Handler)
    server.daemon_threads = True
    with open(data_file, encoding='utf-8') as f:
        server.data = json.load(f)
    context = ssl.SSLContext(ssl.PROTOCOL_TLS_SERVER)
    context.load_cert_chain(cert, key)
    server.socket = context.wrap_socket(server.socket, server_side=True)
    server.serve_forever()


if __name__ == '__main__':
    main()
